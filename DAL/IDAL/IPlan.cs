// IPlan: Plan 表的数据访问接口, 由 ElmeTro.WorkLog.DAL.Plan 实现
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.IDAL
{
    public interface IPlan
    {
        int GetCount();
        PlanInfo GetPlan(int _PlanNO);
        bool UpdatePlan(PlanInfo _PlanInfo);
        bool DeletePlan(int _PlanNO);
        /// <summary>
        /// The tests expect 1 when a plan is saved and 0 when its PlanColor is empty, with
        /// UpdatePlan then returning false.
        /// </summary>
        int AddPlan(PlanInfo _PlanInfo);
        PlanInfo[] GetPlans();
    }
}
