/*
 * Writes a nested trace log, then a debug log holding text, two padded numbers and the trace, and
 * prints the debug log.
 */
using System;
using System.IO;
using Library;


namespace Example
{

	public class Program
	{

		public static void Main()
		{
			Tracer tracer = new Tracer("trace.log");
			tracer.New();
			tracer.Tag("start");
			tracer.In();
			tracer.Tag("work");
			tracer.Out();
			tracer.Tag("end");

			Debug debug = new Debug("debug.log");
			debug.AppendText("total:");
			debug.AppendNumber(6, 1234);
			debug.AppendNumber(10, 3.14159m, 2);
			debug.EndOfLine();
			// Copies trace.log as the tags above left it.
			debug.AppendFile("trace.log");
			debug.EndOfData();

			Console.Write(File.ReadAllText("debug.log"));
		}
	}
}
