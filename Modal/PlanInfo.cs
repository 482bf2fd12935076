/*
 * Plain data record for a plan, with a self-check that flags it invalid when any field is unset.
 */
namespace ElmeTro.WorkLog.Modal
{
    public class PlanInfo
    {
        public int PlanNO;
        public string PlanName;
        public string PlanColor;

        public PlanInfo()
        {
        }

        /// <summary>
        /// Returns true for an invalid record, so a PlanNO of 0 returns true before the strings are
        /// checked.
        /// </summary>
        public bool IsInvalid()
        {

            if (this.PlanNO <= 0)
            {
                return true;
            }

            if (this.PlanName == null || this.PlanName.Length <= 0)
            {
                return true;
            }

            if (this.PlanColor == null || this.PlanColor.Length <= 0)
            {
                return true;
            }

            return false;
        }
    }
}
