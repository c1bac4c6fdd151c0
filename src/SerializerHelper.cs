using System.IO;
using System.Xml.Serialization;

namespace FLV_Downloader
{
	/// <summary>
	/// 以XML文件保存和读取对象
	/// </summary>
	public static class SerializerHelper<T> where T : class
	{
		/// <summary>
		/// Reads the object from the file; null when the file or its folder is missing.
		/// </summary>
		public static T LoadFromXml(string path)
		{
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
				}
			}
			catch (FileNotFoundException)
			{
				return null;
			}
			catch (DirectoryNotFoundException)
			{
				return null;
			}
		}

		/// <summary>
		/// Writes the object to the file, creating its folder first.
		/// </summary>
		public static void SaveAsXml(T obj, string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (FileStream stream = new FileStream(path, FileMode.Create))
			{
				new XmlSerializer(typeof(T)).Serialize(stream, obj);
			}
		}
	}
}
