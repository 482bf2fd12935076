/*
 * Plain data record for one work log entry, holding number, date, caption, percentage and remark,
 * with no validation.
 */
using System;

namespace ElmeTro.WorkLog.Modal
{
    public class WorkLogInfo
    {
        public int NO;
        public System.DateTime LogDate;
        public string LogCaption;
        public float LogPercent;
        public string LogRemark;

        public WorkLogInfo()
        {
        }
    }
}
