/*
 * Plain data holders: a work-time record tied to an educator ID with year and month, and a
 * start-finish span tagged with HourType.
 */
namespace Bradaren
{
	#region EduWorkTimeEntity
	public class EduWorkTimeEntity
	{
		public int ID;
		public int EducatorID;

		public int Year;
		public int Month;
		public int Time;
		public string Description;

		public EduWorkTimeEntity()
		{
			Description = "";
		}
	}

	#endregion

	#region EducatorHours
	public class EducatorHours
	{
		public double StartTime;
		public double FinishTime;
		public HourTypes HourType;
	}
	#endregion

}
