/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
namespace ElmeTro.WorkLog.BLL
{
    public class AlarmTask
    {
        public AlarmTask()
        {           
        }
    }
}
