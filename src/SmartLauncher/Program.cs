/*
 * Runs as a background single-instance launcher that, every ten seconds, rereads the schedule file
 * and starts the recorder executable for each job whose minute has come. Main either sets up and
 * runs an empty message loop or, for a lone close argument, kills the other copies. After setup,
 * the timer thread does the work through ReadSchedulesFromXML and Launch, and a session switch
 * pauses or resumes that shared timer.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
namespace SmartTracing
{
  static class Program
  {
    /// <summary>
    /// Built once from SaveFolder when the class initializes, so later changes to SaveFolder do not
    /// move the schedule file.
    /// </summary>
    private static string _xmlFile = MediaFile.SaveFolder + "\\Schedule.XML";
    private static System.Timers.Timer checkingTimer = new System.Timers.Timer();
    private static Mutex m_AppMutex;
    /// <summary>
    /// Leaves a null collection when the file is missing, which Launch treats as nothing to do; an
    /// existing file with no jobs gives an empty collection.
    /// </summary>
    private static void ReadSchedulesFromXML( out Collection<RecordSchedule> scheduleCollection )
    {
      FileInfo fileInfo = new FileInfo( _xmlFile );
      if ( fileInfo.Exists )
      {
        XML xml = new XML();
        xml.Open( _xmlFile );
        xml.GetComponent( "/catalog/Schedule[*]", out scheduleCollection );
      }
      else
      {
        scheduleCollection = null;
      }
    }
    private static bool IsCloseCommand( string[] commandLine )
    {
      bool flag = false;
      if ( commandLine.Length == 1 && commandLine[0].ToUpper() == "CLOSE" )
      {
        flag = true;
      }
      return flag;
    }
    /// <summary>
    /// Date, hour and minute are compared, so a job fires only in its own minute; the launch then
    /// removes it as past, so the later ticks of that minute do not match it again.
    /// </summary>
    private static bool IsDateTimeToggled( RecordSchedule record )
    {
      bool flag = false;
      DateTime now = DateTime.Now;
      if ( now.Date == record.Date.Date && now.Hour == record.Date.Hour && now.Minute == record.Date.Minute )
      {
        flag = true;
      }
      return flag;
    }
    private static bool RemoveScheduleFromXML( DateTime date )
    {
      XML xml = new XML();
      // Rebuilds the text form of the stored date, with the time as TimeSpan text such as
      // "14:30:00", so a node is found only when its Date element holds exactly that string.
      string dateText = date.ToShortDateString() + " " + date.TimeOfDay;
      string expression = string.Format( "/catalog/Schedule[Date='{0}']", dateText );
      xml.Open( _xmlFile );
      return xml.Remove( expression );
    }
    private static void DeletePassedSchedule()
    {
      Collection<RecordSchedule> collection;
      ReadSchedulesFromXML( out collection );
      foreach ( RecordSchedule current in collection )
      {
        if ( current.Date < DateTime.Now )
        {
          Program.RemoveScheduleFromXML( current.Date );
        }
      }
    }
    private static void Launch( Collection<RecordSchedule> schedules )
    {
      if ( schedules == null )
      {
        return;
      }
      foreach ( RecordSchedule current in schedules )
      {
        if ( IsDateTimeToggled( current ) )
        {
          // Arguments go out in the order date, stream mode, limit mode, limit value, sensitivity,
          // decibel, with enums as numbers; for example Audio with a Time limit becomes "1" "1".
          string arguments = string.Format( "\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\"", current.Date, (int)current.StreamMode, (int)current.LimitMode, current.LimitValue, current.Sensitive, current.Decibel );
          // Asks the file to drop each job dated before now before starting the recorder; this
          // loop keeps using the collection read before that removal.
          DeletePassedSchedule();
          ProcessStartInfo processStartInfo = new ProcessStartInfo();
          processStartInfo.WorkingDirectory = Application.StartupPath;
          processStartInfo.Arguments = arguments;
          processStartInfo.FileName = Path.Combine( processStartInfo.WorkingDirectory, "SMTRC.exe" );
          Process.Start( processStartInfo );
        }
      }
    }
    private static void CheckingTimer_Elapsed( object sender, ElapsedEventArgs e )
    {
      Collection<RecordSchedule> schedules;
      ReadSchedulesFromXML( out schedules );
      Launch( schedules );
    }
    private static bool IsSingleInstance()
    {
      bool flag = false;
      // The flag tells whether this call created the named mutex; the first copy keeps it in the
      // static field for the life of the process.
      m_AppMutex = new Mutex( true, "SMLAUNCH_MUTEX", out flag );
      if ( !flag )
      {
        // A second copy releases its handle and returns false, so Main ends without starting the
        // timer.
        m_AppMutex.Close();
        m_AppMutex = null;
      }
      return flag;
    }
    private static void SystemEvents_SessionSwitch( object sender, SessionSwitchEventArgs e )
    {
      // Stops launching while the console session is disconnected and resumes on reconnect; other
      // reasons leave the timer as it is.
      if ( e.Reason == SessionSwitchReason.ConsoleDisconnect )
      {
        checkingTimer.Stop();
      }
      else
        if ( e.Reason == SessionSwitchReason.ConsoleConnect )
        {
          checkingTimer.Start();
        }
    }
    [STAThread]
    static void Main( string[] args )
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault( false );
      SystemEvents.SessionSwitch += new SessionSwitchEventHandler( SystemEvents_SessionSwitch );
      if ( Program.IsCloseCommand( args ) )
      {
        Process currentProcess = Process.GetCurrentProcess();
        var processesByName = Process.GetProcessesByName( currentProcess.ProcessName );
        foreach (var process in processesByName)
        {
          if (process.Id != currentProcess.Id)
            process.Kill();
        }
        Application.Exit();
      }
      else
        if ( Program.IsSingleInstance() )
        {
          checkingTimer.Interval = 10000.0;
          checkingTimer.Elapsed += new ElapsedEventHandler( CheckingTimer_Elapsed );
          checkingTimer.Start();
          // Runs a message loop with no form, which keeps the process alive for the timer and the
          // session events.
          Application.Run();
        }
    }
  }
}
