/*
 * Carries a file's contents as a byte array, with an optional path, in a serializable object. The
 * static builders fill the buffer from a byte array, a disk file or an ASCII string, and WriteFile
 * writes it back to disk. WriteToTempFile and RemoveTempFile share the tempFilename field, so only
 * the most recently written temporary file can be removed.
 */
using System;
using System.IO;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Represents a file which can be streamed over 
	/// .Net remoting.
	/// </summary>
	[Serializable]
	public class SerialFile
	{
		/// <summary>
		/// Overriding construction for the serialize
		/// </summary>
		public SerialFile()
		{
		}

		/// <summary>
		/// The path of the file
		/// </summary>
		public string FilePath
		{
			get
			{
				return s_filePath;
			}
			set
			{
				s_filePath = value;
			}
		}

		/// <summary>
		/// Gets the file buffer.
		/// </summary>
		public byte[] Buffer
		{
			get
			{
				return a_data;
			}
		}

		/// <summary>
		/// Creates a new serialisable file from a byte array
		/// </summary>
		/// <param name="byteArray">The byte byteArray of the file</param>
		/// <returns>The serialisable file</returns>
		public static SerialFile FromByteArray(byte[] byteArray)
		{
			SerialFile f = new SerialFile();
			// The path is left null, so a later WriteToTempFile adds no extension to the generated
			// name.
			f.a_data = byteArray;
			return f;
		}

		/// <summary>
		/// Creates a new serialisable file from a file
		/// located on disk
		/// </summary>
		/// <param name="FilePath">The path of the disk file</param>
		/// <returns>The serialisable file</returns>
		public static SerialFile FromFile(string FilePath)
		{
			SerialFile f = new SerialFile();
			f.s_filePath = FilePath;
			try
			{
				FileStream fs = File.OpenRead(f.s_filePath);
				BinaryReader br = new BinaryReader(fs);
				// The buffer is sized to the whole stream length and filled by a single Read call.
				f.a_data = new byte[br.BaseStream.Length];
				br.Read(f.a_data, 0, (int)br.BaseStream.Length);
				br.Close();
				fs.Close();
			
				return f;
			}
			catch(FileNotFoundException e)
			{
                throw e;
			}
            catch (IOException e)
            {
                throw e;
            }
		}

        string tempFilename = "";
        public string WriteToTempFile()
        {
            // The extension of FilePath is appended to the generated temporary name. For example,
            // a FilePath of report.doc gives a name ending in .tmp.doc, while a null FilePath
            // appends nothing.
            tempFilename = Path.GetTempFileName() + Path.GetExtension(FilePath);
            WriteFile(tempFilename);
            return tempFilename;
        }

        public void RemoveTempFile()
        {
            try
            {
                // Any failure is swallowed, including the case where no temporary file has been
                // written yet.
                File.Delete(tempFilename);
            }
            catch (Exception)
            {
            }

        }

		/// <summary>
		/// Writes the serialisable file to a destination file
		/// location.
		/// </summary>
		/// <param name="FilePath">The path to write to.</param>
        public void WriteFile(string FilePath)
        {
            // Missing parent directories are created first, so the destination folder need not
            // exist.
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            }
            try
            {
                FileStream fs = File.OpenWrite(FilePath);
                // File.OpenWrite does not truncate an existing file, so the length is reset to
                // zero. This keeps the trailing bytes of a longer old file out of the result.
                fs.SetLength(0);
                BinaryWriter writer = new BinaryWriter(fs);
                writer.Write(a_data);
                writer.Close();
                fs.Close();
            }
            catch (IOException e)
            {
                throw e;
            }
        }

		/// <summary>
		/// Returns a string representation
		/// </summary>
		/// <returns>A string representation</returns>
		public override string ToString()
		{
			return a_data.ToString();
		}

		/// <summary>
		/// Creates a new serialised file from a string value
		/// </summary>
		/// <param name="Value">The value to turn into a file</param>
		/// <returns></returns>
		public static SerialFile FromString(string Value)
		{
			SerialFile f = new SerialFile();
			// ASCII encoding turns each character outside the 0 to 127 range into a question mark
			// byte.
			f.a_data = System.Text.Encoding.ASCII.GetBytes(Value);
			return f;
		}

		private string s_filePath;
		private byte[] a_data;
	}
}
