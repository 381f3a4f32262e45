/*
 * Appends lines tagged with a timestamp and a level to one log file in the app data directory; the
 * file is named from the day the type is first used. The static constructor starts a background
 * sweep that deletes old log files. A lock makes appends from concurrent threads in this process
 * take turns. Every failure to write or delete is swallowed, so logging never throws to its
 * callers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace WorkListTool.Logger;

public static class QuickFileLogger
{
    /// <summary>
    /// Computed once per process, so a run that crosses midnight keeps writing into the earlier
    /// day's file.
    /// </summary>
    private static readonly string LogFileName = "mitavik_log_" + DateTime.Now.Date.ToString("dd_MM_yy") + ".txt";

    private static readonly string LogFilePath = Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory,
        LogFileName);

    private static readonly object _fileLock = new();

    static QuickFileLogger()
    {
        Task.Run(RemoveOldLogFiles);
    }

    private static Task RemoveOldLogFiles()
    {
        // The pattern matches any .txt file in this directory whose name contains "log", and a
        // file counts as old when its creation time is more than seven days back.
        var logFileInfos = Directory.GetFiles(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, "*log*.txt")
            .Select(path => new FileInfo(path))
            .Where(fileInfo => fileInfo.CreationTime < DateTime.Now.AddDays(-7));

        foreach (var fileInfo in logFileInfos)
        {
            try
            {
                fileInfo.Delete();
            }
            catch
            {
            }
        }

        return Task.CompletedTask;
    }

    public static void Log(string message, string callerName, string level)
    {
        var text = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} " +
                   $"[{level}] " +
                   $"[{Thread.CurrentThread.ManagedThreadId,3}]: {message}";

        try
        {
            lock (_fileLock)
            {
                File.AppendAllText(LogFilePath, text + Environment.NewLine);
            }
        }
        catch
        {
        }
    }

    public static void LogError(string message = "", Exception ex = null,
        [CallerMemberName] string name = "")
    {
        if (ex != null)
        {
            message += $"{Environment.NewLine} Exception: {ex.Message}.{Environment.NewLine} " +
                       $"StackTrace: {ex.StackTrace} {Environment.NewLine} {ex.InnerException?.Message}";
        }

        Log(message, name, "ERR");
    }

    public static void LogInfo(string message = "", [CallerMemberName] string name = "")
    {
        Log(message, name, "INF");
    }

    public static void LogWarning(string message = "", [CallerMemberName] string name = "")
    {
        Log(message, name, "WRN");
    }
}
