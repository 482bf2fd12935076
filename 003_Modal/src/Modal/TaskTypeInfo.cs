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

        public bool IsValid()
        {
            if (TypeNO <= 0) {
                return true;
            }
            if (TypeName == null || TypeName.Length <= 0) {
                return true;
            }

            return false;
        }
    }
    #endregion
}
