// Stand-in for THUNDERAGENTLib, the COM library of the Thunder download manager's agent, which
// can't be had here. Only the members MainForm calls; the downloads are real, made with WebClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace THUNDERAGENTLib
{
	/// <summary>
	/// The agent: tasks are queued, then handed over together.
	/// </summary>
	public interface Agent
	{
		void AddTask(string url, string fileName, string folder, string note, string referrer, int option1, int option2, int option3);
		void CommitTasks();
	}

	/// <summary>
	/// Queues tasks and downloads them in the background; the text and option arguments are not used.
	/// </summary>
	public class AgentClass : Agent
	{
		private readonly List<string[]> tasks = new List<string[]>();

		public void AddTask(string url, string fileName, string folder, string note, string referrer, int option1, int option2, int option3)
		{
			tasks.Add(new string[] { url, folder, fileName });
		}

		/// <summary>
		/// Downloads each queued address into its folder under its file name, one after another on a
		/// worker thread, and empties the queue at once.
		/// </summary>
		public void CommitTasks()
		{
			string[][] queued = tasks.ToArray();
			tasks.Clear();
			ThreadPool.QueueUserWorkItem(delegate
			{
				foreach (string[] task in queued)
				{
					try
					{
						Directory.CreateDirectory(task[1]);
						using (WebClient client = new WebClient())
						{
							client.DownloadFile(task[0], Path.Combine(task[1], task[2]));
						}
					}
					catch (Exception e)
					{
						Console.Error.WriteLine("{0}: {1}", task[0], e.Message);
					}
				}
			});
		}
	}
}
