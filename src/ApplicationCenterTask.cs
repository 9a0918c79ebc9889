/*
 * Holds one task for an application center list: its link, name, image and status text, plus a
 * green, amber or red alarm image. The constructor chosen fixes where the alarm comes from: the
 * key constructor makes TaskAlarmImage read a settings entry on every get, while the other uses a
 * fixed flag. Fields are set only in constructors and exposed through read-only properties.
 */
using System;
using System.Drawing;
using AbSettingsKeeper;
using Obrotia.WashAndGo.Properties;
using Obrotia.PluginsFramework;

namespace Obrotia.WashAndGo
{
    /// <summary>
    /// DTO for value
    /// </summary>
    public class ApplicationCenterTask
    {
        /// <summary>
        /// True only from the key constructor; picks settings lookup over alarmStatus in
        /// TaskAlarmImage.
        /// </summary>
        private bool loadStatusFromKey;
        private bool alarmStatus;
        private string taskLink;
        private string taskName;
        private Image taskImage;
        private string taskKey;
        private string taskStatus;
        /// <summary>
        /// With a key, makes the entry's date be graded by age; otherwise any existing entry gives
        /// green.
        /// </summary>
        private bool isDateValue;
        private ApplicationCenterTask()
        {
        }

        /// <summary>
        /// Leaves alarmStatus false, so the alarm comes only from the settings entry.
        /// </summary>
        public ApplicationCenterTask(string taskLink, string taskName, string taskKey,
            Image taskImage, bool isDateValue, string taskStatus)
        {
            loadStatusFromKey = true;
            this.taskLink = taskLink;
            this.taskName = taskName;
            this.taskKey = taskKey;
            this.taskStatus = taskStatus;
            this.taskImage = taskImage;
            this.isDateValue = isDateValue;
        }

        /// <summary>
        /// Leaves taskKey null, so TaskKey returns null for tasks built this way.
        /// </summary>
        public ApplicationCenterTask(string taskLink, string taskName, bool alarmStatus,
            Image taskImage, bool isDateValue, string taskStatus)
        {
            loadStatusFromKey = false;
            this.taskLink = taskLink;
            this.taskName = taskName;
            this.alarmStatus = alarmStatus;
            this.taskStatus = taskStatus;
            this.taskImage = taskImage;
            this.isDateValue = isDateValue;
        }

        #region Proprties

        public string TaskLink
        {
            get { return taskLink; }
        }

        public string TaskName
        {
            get { return taskName; }
        }

        public Image TaskImage
        {
            get { return taskImage; }
        }

        public string TaskKey
        {
            get { return taskKey; }
        }

        public Image TaskAlarmImage
        {
            get
            {
                if (loadStatusFromKey)
                {
                    // Looked up on each read, so the image follows current settings without
                    // rebuilding the task.
                    SettingEntry entry = ApplicationSettings.SettingsKeeper.GetEntry(taskKey);

                    // A key with no entry counts as red.
                    if (entry != null)
                    {
                        if (isDateValue)
                        {
                            // An entry without a date falls back to DateTime.MinValue, so its
                            // elapsed time is very large.
                            TimeSpan sinceLastRun = DateTime.Now - entry.DateValue.GetValueOrDefault(DateTime.MinValue);
                            // Both limits are strict: with a warn limit of 7 and a critical limit
                            // of 14, 3 days gives green, exactly 7 or 10 gives amber, and 14 or
                            // more gives red.
                            if (sinceLastRun < TimeSpan.FromDays(Constants.AlarmWarnDays))
                            {
                                return Resources.green;
                            }
                            else
                            {
                                if (sinceLastRun < TimeSpan.FromDays(Constants.AlarmCriticalDays))
                                {
                                    return Resources.amber;
                                }
                                else
                                {
                                    return Resources.red;
                                }
                            }
                        }
                        else
                        {
                            return Resources.green;
                        }
                    }
                    else
                    {
                        return Resources.red;
                    }
                }
                else
                {
                    if (alarmStatus)
                    {
                        return Resources.green;
                    }
                    else
                    {
                        return Resources.red;
                    }
                }
            }
        }

        public string TaskStatus
        {
            get { return taskStatus; }
        }

        /// <summary>
        /// Always true, so no task is hidden by this property.
        /// </summary>
        public bool IsVisible
        {
            get { return true; }
        }

        #endregion
    }
}
