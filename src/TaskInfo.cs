namespace FLV_Downloader
{
	/// <summary>
	/// TaskInfo 数据结构
	/// </summary>
	public class TaskInfo
	{
		/// <summary>
		/// Plain public fields with no logic; the constructor leaves defaults.
		/// </summary>
		public string Url;
		public int TimeOut;
		public int ErrorTimes;
		public int state;
		/// <summary>
		/// TaskInfo构造函数
		/// </summary>
		public TaskInfo()
		{
			
		}

		

	}
}
