/*
 * Command-line entry point that hands work to ArchiveManager: "-a" archives, "-u" unarchives, and
 * anything else prints usage. Each branch first checks that args[1] exists on disk and reports it
 * if missing. Success gives exit code 0 and any handled failure gives -1.
 */
using System;
using System.IO;
using CommonTools.IO;

namespace ArchiveTool
{
    class Program
    {
        static int Main(string[] args)
        {
            string option = null;
            int returnValue = 0;
            // With fewer than three arguments the option is forced to "?", which falls through to
            // usage, so args[1] and args[2] always exist in the branches below.
            if ( args.Length < 3 )
                option = "?";
            else
                option = args[0];
            if (option == "-a")
            {
                if (Directory.Exists(args[1]))
                {
                    try
                    {
                        // A fourth argument, when present, selects the three-argument Archive
                        // overload; for example "-a x y z" passes x, y and z.
                        if(args.Length > 3 && args[3] != null) ArchiveManager.Archive(args[1], args[2], args[3]);
                        else ArchiveManager.Archive(args[1], args[2]);
                        returnValue = 0;
                    }
                    catch(Exception)
                    {
                        // The exception is swallowed without any message, so only the exit code
                        // reports the failure.
                        returnValue = -1;
                    }
                }
                else
                {
                    Console.WriteLine("Directory " + args[1] + " does not exists (or is not a directory)");
                    returnValue = -1;
                }
            }
            else if(option == "-u")
            {
                if(File.Exists(args[1]))
                {
                    // Unlike the archive branch, this catch only handles SystemException-derived
                    // failures, so other exceptions escape Main.
                    try
                    {
                        ArchiveManager.Unarchive(args[1], args[2]);
                        returnValue = 0;
                    }
                    catch(SystemException)
                    {
                        returnValue = -1;
                    }
                }
                else
                {
                    Console.WriteLine("File "+args[1]+" does not exists (or is not a file)");
                    returnValue = -1;
                }
            }
            else
            {
                string message = "ArchiveTool\n" + "  Usage: ArchiveTool operation\n"
                    + "Operation Options: (only one permitted)\n"
                    + "  -u archivefile targetdir : Extract files from Archive\n"
                    + "  -a archivefile sourcedir : Create Archive file\n";
                Console.WriteLine(message);
                // Showing usage also counts as a failure, even when it is reached through the
                // short-argument "?" case.
                returnValue = -1;
            }
            return returnValue;
        }
    }
}
