using System;

namespace Username_Checker
{
    class Shapes
    {
        public void ShapeSelection() {
            Console.WriteLine("What shape would you like to work the area out of?");
            Console.WriteLine("1.Pentagon\n2.Heptagon\n3.Octogon\n4.Square/Rectangle\n5.Triangle\n6.Circle");
            var shape = Console.ReadLine();
            switch(shape) {
                case "1":
                case "one":
                case "pentagon":
                    break;
            }
        }
    }
}
