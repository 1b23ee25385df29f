/*
 * Runs one parse from the command line: argument one picks the parser, two names its component,
 * three is the raw data file. Events are printed tab-separated only when FlagForDataInsertion
 * returns true, and the count and the flag are printed either way. Exit codes are 2 for bad usage,
 * 1 for any exception and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataParser;
using ParserInterfaces;

namespace ParseAudit
{
    /// <summary>
    /// Does the host's part: creates a parser for a component, parses one raw data file
    /// and prints the events that the host would store.
    /// </summary>
    public class Program
    {
        private const string Usage = "usage: ParseAudit <GSuite|AwsS3|DropBox> <componentName> <rawDataFile> [<authenticationType>]";

        public static int Main(string[] args)
        {
            // With fewer than three arguments no parser, component and file can be named, so
            // nothing is built.
            if (args.Length < 3)
            {
                Console.WriteLine(Usage);
                return 2;
            }

            try
            {
                IParser parser;
                switch (args[0])
                {
                    case "GSuite":
                        parser = new GSuiteParser(args[1]);
                        break;
                    case "AwsS3":
                        parser = new AwsS3Parser(args[1]);
                        break;
                    case "DropBox":
                        // Only the DropBox parser takes the optional fourth argument, and it gets
                        // an empty string when that argument is absent.
                        parser = new DropBoxParser(args[1], args.Length > 3 ? args[3] : "");
                        break;
                    default:
                        Console.WriteLine(Usage);
                        return 2;
                }

                IEnumerable<AuditEvent> parsed = parser.ParseEvents(args[2]);
                // A null result becomes zero events, and ToList runs a lazy sequence once, before
                // the flag is read.
                List<AuditEvent> events = parsed == null ? new List<AuditEvent>() : parsed.ToList();
                bool stored = parser.FlagForDataInsertion();
                if (stored)
                {
                    foreach (AuditEvent evt in events)
                    {
                        Console.WriteLine(string.Join("\t", evt.When.ToString("yyyy-MM-dd HH:mm:ss"), evt.ServerName, evt.Component, evt.Who,
                            evt.Operation, evt.ObjectType, evt.ObjectName, evt.What, evt.Where, evt.From, evt.Severity));
                    }
                }
                Console.WriteLine("events: " + events.Count + ", stored: " + stored);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                // The inner message is printed too, but only one level deep.
                if (e.InnerException != null)
                {
                    Console.Error.WriteLine(e.InnerException.Message);
                }
                return 1;
            }
        }
    }
}
