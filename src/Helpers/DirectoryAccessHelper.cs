/*
 * Probes whether a folder accepts new files by creating and then deleting a temporary file in it;
 * returns an empty string on success, otherwise a short message.
 */
using System;
using System.IO;

namespace WorkListTool.Helpers;

public static class DirectoryAccessHelper
{
    public static string CheckAccess(string folderPath)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(folderPath))
            {
                return "Folder path cannot be null or whitespace.";
            }

            var testFilePath = Path.Combine(folderPath, "write_test.tmp");

            using (FileStream fs = File.Create(testFilePath))
            {
            }

            File.Delete(testFilePath);

            return string.Empty;
        }
        catch (UnauthorizedAccessException)
        {
            return "Directory is not accessible.";
        }
        catch (PathTooLongException)
        {
            return "Name of path is too long.";
        }
        catch (IOException)
        {
            return "Problem with writing to directory.";
        }
        catch (Exception)
        {
            return "Directory is not writable.";
        }
    }
}
