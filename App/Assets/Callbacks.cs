/*
 * Declares nested delegate signatures for void callbacks taking nothing, one bool, two bools, a
 * bool array, a string or an int.
 */
namespace App.Assets
{
    public class Callbacks
    {
        public delegate void BoolCallback(bool value);

        public delegate void VoidCallback();

        public delegate void BoolArrayCallback(bool[] values);

        public delegate void BoolPairCallback(bool first, bool second);

        public delegate void StringCallback(string value);

        public delegate void IntCallback(int value);
    }
}
