/*
 * Drives the console program end to end by feeding scripted lines through a replaced Console.In,
 * capturing Console.Out, and checking the printed prompts and the password files the jobs leave in
 * the working folder. xUnit builds a new instance for each test. The field initializers and
 * constructor therefore give every test its own temporary folder as the current directory. Dispose
 * then puts the console streams and folder back and deletes that temporary folder.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Username_Checker
{
    // One class, so that the tests that share the Console run one at a time, each in a fresh folder
    public class JobTests : IDisposable
    {
        /// <summary>
        /// These are captured at construction, before any test redirects anything, so Dispose can
        /// restore them.
        /// </summary>
        private readonly string oldDirectory = Directory.GetCurrentDirectory();
        private readonly TextReader oldIn = Console.In;
        private readonly TextWriter oldOut = Console.Out;
        /// <summary>
        /// CreateTempSubdirectory makes a new empty folder each time, so a file written by one test
        /// cannot make a username taken in another.
        /// </summary>
        private readonly string directory = Directory.CreateTempSubdirectory().FullName;

        public JobTests()
        {
            Directory.SetCurrentDirectory(directory);
        }

        public void Dispose()
        {
            Console.SetIn(oldIn);
            Console.SetOut(oldOut);
            Directory.SetCurrentDirectory(oldDirectory);
            // The delete is recursive because the jobs leave password files inside the folder.
            Directory.Delete(directory, true);
        }

        private static string Run(string input, Action job)
        {
            // Each line of input answers one prompt in order, and once the input runs out ReadLine
            // returns null.
            Console.SetIn(new StringReader(input));
            var output = new StringWriter();
            Console.SetOut(output);
            job();
            return output.ToString();
        }

        private static string Password(string username)
        {
            // Only the first line of the user's file is read, and Decrypt turns it back into the
            // typed password so it can be compared.
            return File.ReadAllLines("F:\\\\" + username + ".txt")[0].Decrypt();
        }

        private static void StartProgram()
        {
            // Main is not public, so reflection calls it with an empty argument array, and any
            // exception it throws arrives wrapped in TargetInvocationException.
            typeof(Create).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }

        [Fact]
        public void Menu_StartsTheChosenJob()
        {
            Run("create\nbob\nsecret1\n", StartProgram);
            Assert.Equal("secret1", Password("bob"));
            Assert.Contains("What shape would you like", Run("1\nbob\nsecret1\n", StartProgram));
        }

        [Fact]
        public void UserCreation_WritesTheEncodedPassword_AfterAShortOne()
        {
            var output = Run("alice\nab\nsecret1\n", Create.UserCreation);
            Assert.Contains("Please enter a vaild password that is over 4 chars:", output);
            Assert.Equal("secret1", Password("alice"));
        }

        [Fact]
        public void UserCreation_RefusesOverTwelveChars_AndTakesFourAndTwelve()
        {
            var output = Run("carol\nthirteenchars\nabcd\n", Create.UserCreation);
            Run("dave\ntwelve_chars\n", Create.UserCreation);
            Assert.Contains("Please enter a vaild password that is below 12 chars:", output);
            Assert.Equal("abcd", Password("carol"));
            Assert.Equal("twelve_chars", Password("dave"));
        }

        [Fact]
        public void UserCreation_TakenName_SuggestsAndAsksAgain()
        {
            Run("alice\nsecret1\n", Create.UserCreation);
            // Because alice is already taken, the password typed here ends up in bob's file while
            // alice's file keeps secret1.
            var output = Run("alice\nhunter22\nbob\n", Create.UserCreation);
            Assert.Contains("Username in use", output);
            Assert.Contains("alice1\nalicecoolguy\n", output);
            Assert.Equal("secret1", Password("alice"));
            Assert.Equal("hunter22", Password("bob"));
        }

        [Theory]
        [InlineData("nobody\nalice\nsecret1\n", "Please enter a vaild username!")]
        [InlineData("alice\nsecret2\nsecret1\n", "Password incorrect!")]
        public void Login_AsksAgainUntilRight_ThenOpensShapes(string input, string refusal)
        {
            Run("alice\nsecret1\n", Create.UserCreation);
            var output = Run(input, Create.Login);
            Assert.Contains(refusal, output);
            Assert.Contains("What shape would you like to work the area out of?", output);
        }

        [Theory]
        [InlineData("1\n2\n", 6.88)]
        [InlineData("heptagon\n2\n", 14.54)]
        [InlineData("three\n2\n", 19.31)]
        [InlineData("4\n3\n4\n", 12)]
        [InlineData("triangle\n3\n4\n", 6)]
        [InlineData("6\n2\n", 12.57)]
        public void ShapeSelection_WorksOutTheArea(string input, double area)
        {
            var lines = Run(input, new Shapes().ShapeSelection).Trim().Split('\n');
            Assert.StartsWith("The area is ", lines[^1]);
            // Both values are rounded to two decimals before comparing, so 12.57 matches any area
            // that rounds to it.
            Assert.Equal(area, double.Parse(lines[^1].Substring("The area is ".Length)), 2);
        }
    }
}
