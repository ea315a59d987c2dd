/*
 * Runs a Windows service whose dispatcher polls the data layer for pending execute rows about once
 * a second. For each tick it reads the first row's task id, execute id and type code, then loads
 * the task. Type 0 runs an FTP directory upload and type 1 runs a file copy. Only on success does
 * it update the task state, delete the execute row and delete the monitor entry for that type. The
 * installer registers the service to run as LocalSystem with automatic start.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Data;
using System.ServiceProcess;
using System.Timers;

public sealed class TaskDispatcher {
	private Sytavex.TeleSend.BLL.B_Execute executeBll = new Sytavex.TeleSend.BLL.B_Execute();
	private Sytavex.Send.FileTask fileTask = null;
	private Sytavex.Send.FtpTask ftpTask = null;
	protected int taskCounter = 0;
	private Sytavex.TeleSend.BLL.B_Monitor monitorBll = new Sytavex.TeleSend.BLL.B_Monitor();
	private Timer timer = null;
	private Sytavex.TeleSend.BLL.B_Task taskBll = new Sytavex.TeleSend.BLL.B_Task();
	private Sytavex.TeleSend.Model.M_Task task = null;

	public TaskDispatcher() {
		// Interval is 1000 ms, and AutoReset plus Enabled are set here, so constructing the
		// dispatcher starts polling with no separate start call.
		timer = new Timer(1000d);
		timer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
		timer.AutoReset = true;
		timer.Enabled = true;
	}

	private void OnTimerElapsed(object sender, ElapsedEventArgs e) {
		// Stopping the timer while a job runs keeps a slow upload or copy from overlapping the
		// next tick; it starts again however the tick ends.
		timer.Stop();
		try {
			DataTable table = executeBll.GetList();
			// Only the first row is handled per tick; any remaining rows wait for later ticks.
			if (table != null && table.Rows.Count > 0) {
				int taskId = int.Parse(table.Rows[0][StringLookup.GetString(-1576095752)].ToString());
				int executeId = int.Parse(table.Rows[0][StringLookup.GetString(-1576095763)].ToString());
				task = taskBll.GetModel(taskId);
				int taskType = int.Parse(table.Rows[0][StringLookup.GetString(-1576095770)].ToString());
				// Type codes other than 0 and 1 match no case, so their row is left in place.
				switch (taskType) {
					case 0:
						ftpTask = new Sytavex.Send.FtpTask(task, 0, taskId);
						// On failure nothing is updated or deleted, so the same row comes back on
						// the next tick.
						if (ftpTask.UpLoadDir()) {
							taskBll.UpdateState(taskId);
							executeBll.Delete(executeId);
							monitorBll.Delete(0, taskId);
						}
						break;
					case 1:
						fileTask = new Sytavex.Send.FileTask(task, 1, taskId);
						if (fileTask.Copy()) {
							taskBll.UpdateState(taskId);
							executeBll.Delete(executeId);
							monitorBll.Delete(1, taskId);
						}
						break;
				}
			}
		} finally {
			timer.Start();
		}
	}
}

internal static class Program {
	private static void Main() {
		ServiceBase.Run(new ServiceBase[] { new WindowsService() });
	}
}

internal sealed class WindowsService : ServiceBase {
	private IContainer components = null;
	public WindowsService() {
		this.InitializeComponent();
	}
	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent() {
		this.components = new Container();
		this.ServiceName = StringLookup.GetString(-1576095824);
	}
	protected override void OnStart(String[] args) {
		// Creating the dispatcher is the whole start-up, because its constructor starts the timer.
		new TaskDispatcher();
	}
	protected override void OnStop() {
	}
}

[RunInstaller(true)]
public sealed class ProjectInstaller : Installer {
	private System.ServiceProcess.ServiceInstaller serviceInstaller;
	private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
	private System.ComponentModel.IContainer components = null;
	public ProjectInstaller() {
		this.InitializeComponent();
	}
	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent() {
		this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
		this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
		//
		// serviceProcessInstaller
		//
		this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
		this.serviceProcessInstaller.Password = null;
		this.serviceProcessInstaller.Username = null;
		//
		// serviceInstaller
		//
		this.serviceInstaller.Description = StringLookup.GetString(-1576095787);
		this.serviceInstaller.ServiceName = StringLookup.GetString(-1576095824);
		this.serviceInstaller.StartType = ServiceStartMode.Automatic;
		//
		// ProjectInstaller
		//
		this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.serviceProcessInstaller, this.serviceInstaller });
	}
}
