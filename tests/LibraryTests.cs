/*
 * Checks the library against files in a temporary folder. Debug pads numbers, stops after
 * EndOfData, and skips blank names and missing files; Exception ends the log and throws. Tracer
 * overwrites its file and indents with tabs. SetReal rounds and uses a point even under German
 * culture.
 */
using System;
using System.Globalization;
using System.IO;
using Library;
using Xunit;


namespace Tests
{

	public class LibraryTests
	{

		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own empty folder.
		/// </summary>
		private string folder = Directory.CreateTempSubdirectory().FullName;

		[Fact]
		public void DebugRecordsPaddedLog()
		{
			string name = Path.Combine(this.folder, "debug.log");
			Debug debug = new Debug(" " + name + " ");
			Assert.True(debug.IsRecording);
			debug.AppendText("a");
			debug.AppendNumber(4, -7);
			debug.AppendNumber(2, 3.14159m, 2);
			debug.EndOfLine();
			debug.EndOfData();
			Assert.False(debug.IsRecording);
			debug.AppendText("late");
			// Traced: -7 right-aligned in width 4 gives "  -7". 3.14159 rounds to "3.14", which
			// overflows width 2 without truncation. "late" is dropped after EndOfData.
			Assert.Equal("a  -73.14\r\n", File.ReadAllText(name));
			Assert.Throws<DirectoryNotFoundException>(() => new Debug(Path.Combine(this.folder, "none", "debug.log")));
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		[Fact]
		public void DebugAppendsFile()
		{
			string name = Path.Combine(this.folder, "debug.log");
			string other = Path.Combine(this.folder, "other.txt");
			File.WriteAllText(other, "caf\u00e9\r\n");
			Debug debug = new Debug(name);
			debug.AppendFile(other);
			debug.AppendFile(" ");
			debug.AppendFile(Path.Combine(this.folder, "none.txt"));
			debug.EndOfData();
			Assert.Equal("caf\u00e9\r\n", File.ReadAllText(name));
		}

		[Fact]
		public void DebugWithoutNameWritesNothing()
		{
			// Relative file names would land here, so the emptiness check catches any file written
			// under one.
			Directory.SetCurrentDirectory(this.folder);
			foreach (Debug debug in new Debug[] { new Debug(), new Debug("  ") })
			{
				Assert.False(debug.IsRecording);
				debug.AppendText("a");
				debug.AppendNumber(2, 1);
				debug.AppendNumber(2, 1m, 1);
				debug.EndOfLine();
				debug.EndOfData();
			}
			Assert.Empty(Directory.GetFileSystemEntries(this.folder));
		}

		[Fact]
		public void DebugExceptionEndsLogAndThrows()
		{
			string name = Path.Combine(this.folder, "debug.log");
			Debug debug = new Debug(name);
			debug.AppendText("a");
			Exception error = Assert.Throws<Exception>(() => debug.Exception("bad"));
			Assert.Equal("bad", error.Message);
			Assert.False(debug.IsRecording);
			// The open "a" line is closed first, then a blank line comes before the message.
			Assert.Equal("a\r\n\r\nEXCEPTION:  bad\r\n", File.ReadAllText(name));
		}

		[Fact]
		public void TracerIndentsTags()
		{
			string name = Path.Combine(this.folder, "trace.log");
			File.WriteAllText(name, "old");
			Tracer tracer = new Tracer(name);
			tracer.New();
			tracer.Tag("a");
			tracer.In();
			tracer.Tag("b");
			tracer.Out();
			tracer.Tag("c");
			// A blank name gives a tracer whose tags reach no file.
			Tracer blank = new Tracer(" ");
			blank.New();
			blank.In();
			blank.Tag("d");
			Assert.Equal("a\r\n\tb\r\nc\r\n", File.ReadAllText(name));
		}

		[Fact]
		public void SetRealRoundsWithPointInAnyCulture()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				// de-DE writes a comma, so a point proves the invariant format; -0.456 rounds to
				// -0.5.
				Assert.Equal("-0.5", TextForm.SetReal(-0.456m, 1));
				Assert.Equal("2.000", TextForm.SetReal(2m, 3));
				Assert.Equal("3", TextForm.SetReal(2.7m, 0));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
