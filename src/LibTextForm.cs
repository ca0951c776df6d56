using System.Globalization;


namespace Library
{

	public static class TextForm
	{

		public static string SetInteger(int number)
		{
			return number.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Always uses '.' as the separator, so a log reads the same in every culture.
		/// </summary>
		public static string SetReal(decimal number, int precision)
		{
			return number.ToString("F" + precision, CultureInfo.InvariantCulture);
		}
	}
}
