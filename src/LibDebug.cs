/*
 * Debug writes text, right-aligned numbers and whole file contents as UTF-8 to a log file that its
 * constructor creates, and every append is ignored while the state is zero. EndOfData or the
 * finalizer closes the stream and stops recording. Exception logs a marked line, closes the log,
 * then throws. Tracer instead reopens its named file for each Tag and indents lines by the depth
 * tracked through In and Out.
 */
using System;
using System.IO;
using System.Text;


namespace Library
{

	public class Debug
	{

		public Debug()
		{
			this.state = 0;
			this.f_out = null;
		}

		public Debug(string name)
		{
			string trimmed = name.Trim();
			if (trimmed.Length > 0)
			{
				// FileMode.Create truncates any existing file. State 1 marks a stream this
				// instance owns.
				this.f_out = new FileStream(trimmed, FileMode.Create, FileAccess.Write);
				this.state = 1;
				return;
			}
			this.state = 0;
			this.f_out = null;
		}

		~Debug()
		{
			this.EndOfData();
		}

		public bool IsRecording
		{
			get
			{
				return this.state != 0;
			}
		}

		public void AppendNumber(int size, int number)
		{
			if (this.state > 0)
			{
				// PadLeft right-aligns within size characters but never cuts longer text: size 5
				// and 42 give "   42".
				this.Write(TextForm.SetInteger(number).PadLeft(size, ' '));
			}
		}

		public void AppendNumber(int size, decimal number, int precision)
		{
			if (this.state > 0)
			{
				this.Write(TextForm.SetReal(number, precision).PadLeft(size, ' '));
			}
		}

		public void AppendText(string text)
		{
			if (this.state > 0)
			{
				this.Write(text);
			}
		}

		public void AppendFile(string name)
		{
			if (this.state > 0)
			{
				string trimmed = name.Trim();
				if (trimmed.Length > 0 && File.Exists(trimmed))
				{
					FileStream fileStream = new FileStream(trimmed, FileMode.Open, FileAccess.Read);
					int length = (int)fileStream.Length;
					byte[] bytes = new byte[length];
					// The whole file is read in one call and decoded as UTF-8 before it is
					// appended.
					fileStream.Read(bytes, 0, length);
					fileStream.Close();
					UTF8Encoding utf8Encoding = new UTF8Encoding();
					this.Write(utf8Encoding.GetString(bytes, 0, length));
				}
			}
		}

		public void EndOfLine()
		{
			if (this.state > 0)
			{
				this.Write("\r\n");
			}
		}

		public void EndOfData()
		{
			if (this.state > 0)
			{
				// Only state 1 holds a stream to close. Any other positive state is just reset.
				if (this.state == 1)
				{
					this.f_out.Close();
				}
				this.state = 0;
				this.f_out = null;
			}
		}

		public void Exception(string text)
		{
			this.EndOfLine();
			this.EndOfLine();
			this.AppendText("EXCEPTION:  " + text);
			this.EndOfLine();
			this.EndOfData();
			// The log is already closed here, so later appends do nothing.
			throw new System.Exception(text);
		}

		private void Write(string text)
		{
			if (this.state != 1)
			{
				return;
			}
			UTF8Encoding utf8Encoding = new UTF8Encoding();
			byte[] bytes = utf8Encoding.GetBytes(text);
			this.f_out.Write(bytes, 0, bytes.Length);
		}

		private int state;

		private FileStream f_out;
	}


	public class Tracer
	{
		public string name;

		public int indent;

		public Tracer()
		{
			this.name = string.Empty;
			this.indent = 0;
		}

		public Tracer(string name)
		{
			this.name = name.Trim();
			this.indent = 0;
		}

		public void New()
		{
			if (this.name.Length > 0 && File.Exists(this.name))
			{
				File.Delete(this.name);
			}
		}

		public void In()
		{
			if (this.name.Length > 0)
			{
				this.indent++;
			}
		}

		public void Out()
		{
			if (this.name.Length > 0)
			{
				// In and Out must be paired so that indent matches the nesting depth.
				this.indent--;
			}
		}

		public void Tag(string text)
		{
			if (this.name.Length > 0)
			{
				UTF8Encoding utf8Encoding = new UTF8Encoding();
				// With indent 2, the text "x" becomes "\t\tx\r\n".
				byte[] bytes = utf8Encoding.GetBytes(new string('\t', this.indent) + text + "\r\n");
				// The file is opened and closed on each call, so every line reaches the file at
				// once.
				FileStream fileStream = new FileStream(this.name, FileMode.Append, FileAccess.Write);
				fileStream.Seek(0L, SeekOrigin.End);
				fileStream.Write(bytes, 0, bytes.Length);
				fileStream.Close();
			}
		}
	}
}
