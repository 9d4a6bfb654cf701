/*
 * Asks for a shape, reads its dimensions as doubles and prints the area. Pentagon, heptagon and
 * octagon share RegularPolygonArea, which receives the side count.
 */
using System;

namespace Username_Checker
{
    class Shapes
    {
        public void ShapeSelection() {
            Console.WriteLine("What shape would you like to work the area out of?");
            Console.WriteLine("1.Pentagon\n2.Heptagon\n3.Octogon\n4.Square/Rectangle\n5.Triangle\n6.Circle");
            var shape = Console.ReadLine();
            // Input must match a case exactly; anything else prints nothing and the method
            // returns.
            switch(shape) {
                case "1":
                case "one":
                case "pentagon":
                    RegularPolygonArea(5);
                    break;
                case "2":
                case "two":
                case "heptagon":
                    RegularPolygonArea(7);
                    break;
                case "3":
                case "three":
                case "octogon":
                    RegularPolygonArea(8);
                    break;
                case "4":
                case "four":
                case "square":
                case "rectangle":
                    Console.WriteLine("Please enter the length:");
                    var length = Convert.ToDouble(Console.ReadLine());
                    Console.WriteLine("Please enter the width:");
                    var width = Convert.ToDouble(Console.ReadLine());
                    Console.WriteLine("The area is " + length * width);
                    break;
                case "5":
                case "five":
                case "triangle":
                    Console.WriteLine("Please enter the base:");
                    var triangleBase = Convert.ToDouble(Console.ReadLine());
                    Console.WriteLine("Please enter the height:");
                    var height = Convert.ToDouble(Console.ReadLine());
                    // Half of base times height; base 6 and height 4 gives 12.
                    Console.WriteLine("The area is " + triangleBase * height / 2);
                    break;
                case "6":
                case "six":
                case "circle":
                    Console.WriteLine("Please enter the radius:");
                    var radius = Convert.ToDouble(Console.ReadLine());
                    // Radius 2 gives about 12.566.
                    Console.WriteLine("The area is " + Math.PI * radius * radius);
                    break;
            }
        }

        // Regular shapes: the length of one side is enough
        private void RegularPolygonArea(int sides) {
            Console.WriteLine("Please enter the length of one side:");
            var side = Convert.ToDouble(Console.ReadLine());
            // Computes n·s²/(4·tan(π/n)); for n = 5 and s = 2 this is 20/(4·0.7265), about 6.88.
            Console.WriteLine("The area is " + sides * side * side / (4 * Math.Tan(Math.PI / sides)));
        }
    }
}
