/*
 * Plain data record for one task, holding dates, progress and flags, with a self-check that
 * reports whether required fields are missing.
 */
using System;

namespace ElmeTro.WorkLog.Modal
{
    #region TaskInfo
    public class TaskInfo
    {
        public int TaskNo;
        public System.DateTime TaskDate;
        public string TaskCaption;
        public int TaskType;
        public string TaskTypeName;
        public string TaskContent;
        public float TaskPercent;
        public string Res;
        public System.DateTime TaskReckonDate;
        public System.DateTime TaskCompleteDate;
        public System.DateTime Date;
        public bool IsAlarm;
        public bool IsDay;
        public bool IsWeek;
        public bool IsMonth;

        public TaskInfo()
        {
        }

        /// <summary>
        /// Returns true (invalid) when the date is unset, the caption or content is null or empty,
        /// or the type number is not positive.
        /// </summary>
        public bool IsInvalid()
        {
            // A default-constructed DateTime equals DateTime.MinValue, so a TaskDate that was
            // never assigned fails here.
            if (object.Equals(this.TaskDate, DateTime.MinValue)) {
                return true;
            }
            if (this.TaskCaption == null || this.TaskCaption.Length <= 0)
            {
                return true;
            }
            if (this.TaskType <= 0)
            {
                return true;
            }
            if (this.TaskContent == null || this.TaskContent.Length <= 0)
            {
                return true;
            }

            return false;
        }
    }
    #endregion
}
