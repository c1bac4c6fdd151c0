/*
 * Holds the download folder that MainForm loads from XML and passes to Thunder.
 */
using System;

namespace FLV_Downloader
{
	/// <summary>
	/// Summary description for Setting.
	/// </summary>
	[Serializable]
	public class Setting
	{
		private string path=null;
		

		public Setting()
		{
			
		}

		public Setting(string path)
		{
			this.path = path;
		}

		public string Path
		{
			get { return path; }
			set {path = value;}
		}
	}
}
