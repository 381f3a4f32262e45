/*
 * Parses every file in one directory level that matches a pattern, passing each one to the
 * caller's parser. Files are grouped into chunks, and up to four workers handle chunks at once.
 * Files within a chunk run one after another, and each non-null result goes into a shared
 * concurrent bag, so the order of the returned array need not follow the file listing. A failing
 * file is logged and skipped without stopping the rest, and a missing directory yields an empty
 * array.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WorkListTool.Logger;

namespace WorkListTool.Helpers;

public static class ParallelFileReader
{
    public static async Task<T[]> ReadFilesAsync<T>(string directoryPath, string searchPattern,
        Func<string, T> fileParser, int chunkSize = 5)
    {
        var results = new ConcurrentBag<T>();

        var filesType = typeof(T).Name;

        QuickFileLogger.LogInfo("Reading " + filesType + " started. Directory path: " + directoryPath,
            "ReadFilesAsync");

        if (string.IsNullOrWhiteSpace(directoryPath) || !Directory.Exists(directoryPath))
        {
            QuickFileLogger.LogWarning($"Reading {filesType} skipped. Directory path: {directoryPath} not exists.",
                "ReadFilesAsync");
            return results.ToArray();
        }

        var files = Directory.GetFiles(directoryPath, searchPattern);

        var parallelOptions = new ParallelOptions()
        {
            MaxDegreeOfParallelism = 4
        };

        // Chunk groups the listing: 12 files with chunkSize 5 give chunks of 5, 5 and 2, so only
        // three workers ever run; a chunkSize below 1 makes Chunk throw before any file is read.
        await Parallel.ForEachAsync(
            files.Chunk(chunkSize), parallelOptions,
            (chunkOfFiles, ct) =>
            {
                foreach (var file in chunkOfFiles)
                {
                    try
                    {
                        ct.ThrowIfCancellationRequested();

                        // Checks the path again because a file that was listed earlier may be gone
                        // by the time its chunk runs.
                        if (string.IsNullOrWhiteSpace(file) || !File.Exists(file))
                        {
                            QuickFileLogger.LogError($"Reading {filesType} failed. File {file}, " +
                                                     $"Error message: file does not exist or no path defined", null,
                                "ReadFilesAsync");
                            continue;
                        }

                        var fileModel = fileParser(file);

                        // A null from the parser means the file wasn't recognized; it is dropped
                        // and so isn't counted in the summary below.
                        if (fileModel != null)
                        {
                            results.Add(fileModel);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        QuickFileLogger.LogError("Reading " + filesType + " cancelled. File " + file, null,
                            "ReadFilesAsync");
                    }
                    catch (Exception e)
                    {
                        QuickFileLogger.LogError($"Reading {filesType} failed. File {file}, " +
                                                 $"Error message: {e.Message}", null, "ReadFilesAsync");
                    }
                }

                return ValueTask.CompletedTask;
            });

        QuickFileLogger.LogInfo($"Reading {filesType} finished. " +
                                $"Directory {directoryPath} has {files.Length} files, " +
                                $"where {results.Count} recognized as {filesType}", "ReadFilesAsync");

        return results.ToArray();
    }
}
