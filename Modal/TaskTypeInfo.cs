/*
 * Plain data record for a task type, with a validity check.
 */
namespace ElmeTro.WorkLog.Modal
{
    #region TaskTypeInfo
    public class TaskTypeInfo
    {
        public int TypeNO;
        public string TypeName;
        public string TypeColor;
        public string PassWord;
        public bool IsComplete;

        public TaskTypeInfo() { }

        /// <summary>
        /// Returns true only for a positive TypeNO and a non-empty TypeName; color, password and
        /// IsComplete are not checked.
        /// </summary>
        public bool IsValid()
        {
            if (TypeNO <= 0) {
                return false;
            }
            if (TypeName == null || TypeName.Length <= 0) {
                return false;
            }

            return true;
        }
    }
    #endregion
}
