/*
 * Holds one static value of type a, shared across the whole process and read or replaced through
 * GetState and SetState.
 */
namespace App.Ui
{
	internal class StateHolder
	{
		private static a state;

		public StateHolder()
		{
		}

		public static a GetState()
		{
			return state;
		}

		public static void SetState(a value)
		{
			state = value;
		}
	}
}
