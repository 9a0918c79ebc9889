// Stand-in for the Windows Task Scheduler wrapper AbScheduler: the jobs (name, program,
// argument, next run time) are kept in Scheduler.xml under the user's application-data folder.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace AbScheduler
{
    public class ScheduleTask
    {
        private static readonly string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AbScheduler", "Scheduler.xml");
        private readonly string program;
        private readonly string name;
        private readonly string argument;

        public ScheduleTask(string program, string name, string argument)
        {
            this.program = program;
            this.name = name;
            this.argument = argument;
        }

        /// <summary>
        /// The next run time of the job with this name, or null when there is no such job or it
        /// has no time.
        /// </summary>
        public DateTime? GetNextRunTime()
        {
            XmlElement job = FindJob(Load(), name);
            DateTime next;
            if (job != null && DateTime.TryParse(job.GetAttribute("NextRun"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out next))
                return next;
            return null;
        }

        public static void RemoveJobFromScheduler(string jobName)
        {
            XmlDocument document = Load();
            XmlElement job = FindJob(document, jobName);
            if (job == null)
                return;
            job.ParentNode.RemoveChild(job);
            document.Save(fileName);
        }

        private static XmlDocument Load()
        {
            var document = new XmlDocument();
            if (File.Exists(fileName))
                document.Load(fileName);
            else
                document.LoadXml("<Jobs />");
            return document;
        }

        private static XmlElement FindJob(XmlDocument document, string jobName)
        {
            foreach (XmlElement job in document.DocumentElement.SelectNodes("Job"))
            {
                if (job.GetAttribute("Name") == jobName)
                    return job;
            }
            return null;
        }
    }
}
