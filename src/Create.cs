/*
 * Runs a console account system in which Main reads one menu choice and calls either Login or
 * UserCreation. Each account is a text file named after the username on drive F:, and its first
 * line holds StringUtil.Crypt of the password. UserCreation checks the password length, encrypts
 * the password and passes it to the constructor, which writes the file. Login re-encrypts the
 * typed password and compares it with that stored line, then clears the console and hands control
 * to Shapes.ShapeSelection.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace Username_Checker
{
    class Create
    {
        // Declaring paths
        private string file = null;
        /// <summary>
        /// Set by the constructor from the username; "bob" gives the literal path F:\\bob.txt.
        /// </summary>
        private string path = null;

        /// <summary>
        /// Creating an instance performs the account creation. If the name is taken, the
        /// constructor prompts for a new name and builds another Create with the same password,
        /// repeating until a free name is entered.
        /// </summary>
        public Create(string username, string password)
        {
            path = "F:\\\\" + username + ".txt";

            // Checking to see if account exists
            if (!File.Exists(path))
            {
                // Create file if doesnt exist
                var a_file = File.Create(path);
                // The handle from File.Create must be closed before the StreamWriter below opens
                // the same path, or that open throws an IOException.
                a_file.Close();
            }
            else if (File.Exists(path)) {
                Console.WriteLine("Username in use, please choose another.\nSuggestions:");
                // For "bob" the suggestions are "bob1" and "bobcoolguy"; neither is checked
                // against existing files.
                var suggestion = username + "1";
                Console.WriteLine(suggestion);
                suggestion = username + "coolguy";
                Console.WriteLine(suggestion);
                Console.WriteLine("Please input a new username.");
                username = Console.ReadLine();
                new Create(username, password);
                // Returning keeps this instance from writing to the existing account's file, since
                // the nested Create has already written the new one.
                return;
            }
            // Writing password to the file
            StreamWriter writer = new StreamWriter(path);
            writer.WriteLine(password);
            writer.Close();
        }

        public static void UserCreation() {
            Console.WriteLine("Please enter a username:");
            var username = Console.ReadLine();

            Console.WriteLine("Please enter your password. Between 4-12 chars.");
            var password = Console.ReadLine();
            var length = true;

            // Each short or long branch reads a replacement and re-checks it, and the loop ends
            // only in the third branch. For example, "abc" (3 chars) re-prompts and "abcd" (4)
            // ends the loop.
            do
            {
                var lengthCalc = password.Length;

                // length checks
                if (lengthCalc < 4)
                {
                    Console.WriteLine("Please enter a vaild password that is over 4 chars:");
                    password = Console.ReadLine();
                }
                else if (lengthCalc > 12)
                {
                    Console.WriteLine("Please enter a vaild password that is below 12 chars:");
                    password = Console.ReadLine();
                }
                else if (Enumerable.Range(4, 12).Contains(lengthCalc))
                {
                    length = false;
                }
            } while (length);

            // Crypt uses a fixed key and IV, so the same password always yields the same Base64
            // text, which lets Login compare by re-encrypting.
            string hashedPassword = StringUtil.Crypt(password);

            new Create(username, hashedPassword);
        }
        // Will login the selected user
        public static void Login() {
            var Shape = new Shapes();

            Console.WriteLine("Please enter your username:");
            var username = Console.ReadLine();
            // Must match the constructor's path format so a username finds the same file it was
            // created with.
            var path = "F:\\\\" + username + ".txt";
            
            // Checking to see if account exists
            if (!File.Exists(path))
            {
                Console.WriteLine("Please enter a vaild username!");
                // After the retry returns, the else-if is skipped, so this call ends without doing
                // anything more.
                Login();
            }
            else if(File.Exists(path))
            {
                var reader = new StreamReader(path);
                var passwordRead = reader.ReadLine();
                reader.Close();

                Console.WriteLine("Please enter your password:");
                var password = Console.ReadLine();
                string hashedPassword = StringUtil.Crypt(password);
                
                // Repeats until the encrypted input equals the stored first line, and only a match
                // leaves the loop.
                while (hashedPassword != passwordRead)
                {
                    Console.WriteLine("Password incorrect!\nPlease enter your correct password below:\n");
                    password = Console.ReadLine();
                    hashedPassword = StringUtil.Crypt(password);
                }
                Console.Clear();
                Shape.ShapeSelection();
            }
        }

        /// <summary>
        /// Handles one choice and returns; matching is exact, so input such as "Login" falls to
        /// default and the program ends.
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine("Please enter what you would like to do:");
            Console.WriteLine("1.Login\n2.Create an account\n3.Exit");
            var action = Console.ReadLine();

            switch (action)
            {
                case "1":
                case "login":
                    Login();
                    break;
                case "2":
                case "create":
                    UserCreation();
                    break;
                case "3":
                case "exit":
                    Environment.Exit(0);
                    break;
                default:
                    break;
            }
        }
    }
}
