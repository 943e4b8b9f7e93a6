/*
 * Holds a worker thread, a status that callers set, and a job string; start runs DownAsset on a
 * new thread with the parameter's string form.
 */
using UnityEngine;
using System.Threading;

public class ThreadInfo
{
	private Thread thread;
	private ThreadStatus state;
	private string job;
	
	public ThreadInfo(){
	}
	
	/// <summary>
	/// A new thread is created only if none exists or the current one is unstarted or stopped, so a
	/// running thread is not replaced.
	/// </summary>
	public void start(object param){
		if(thread == null || thread.ThreadState == ThreadState.Unstarted || thread.ThreadState == ThreadState.Stopped)
		{
			thread = new Thread (new ParameterizedThreadStart(DownAsset));
			thread.Start(param.ToString());
		}
	}
	
	private void DownAsset(object file){
	}
	
	public Thread getThread(){
		return thread;
	}
	
	public ThreadStatus getStatus(){
		return	state;
	}
	
	public void setThreadStatus(ThreadStatus status){
		this.state = status;
	}
}
