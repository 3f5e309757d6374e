using System;
using System.Data;
using Bradaren.Bridadex;
using Bradaren.Samaneh;

namespace Bradaren
{
    /// < summary > 
    /// EduWorkTimeManagment manages EduWorkTimeEntity object
    /// < /summary> 
    public class EduWorkTimeManagment
    {
        /// < summary> 
        /// Gets and sets the entity object
        /// < /summary> 
        private EduWorkTimeEntity m_entityEduWorkTime;
        public EduWorkTimeEntity EduWorkTime
        {
            get { return this.m_entityEduWorkTime;}
            set { this.m_entityEduWorkTime = value; }
        }

        public DatabaseTypes DatabaseType { get { return AppParameters.DatabaseType; } }
        public string ConnectionString { get { return AppParameters.ConnectionString; } }
        public string EduWorkTimeTableName { get { return AppParameters.EducatorWorktimeTableName; } }

        /// < summary> 
        /// The default constructor of EduWorkTimeManagment, sets the EduWorkTime property to the blank entity
        /// < /summary> 
        public EduWorkTimeManagment()
        {
            this.m_entityEduWorkTime = new EduWorkTimeEntity();

        }

        /// < summary> 
        /// Constructor, Initializes a new instance of the EduWorkTimeManagment class, 
        /// sets the EduWorkTime property to the given entity
        /// < /summary> 
        /// < param name="entityEduWorkTime">Entity object for EduWorkTime setter</param>
        public EduWorkTimeManagment(EduWorkTimeEntity entityEduWorkTime)
        {
            // The blank entity is replaced straight away by the given one, so after construction
            // the manager holds the caller's object itself, not a copy.
            this.m_entityEduWorkTime = new EduWorkTimeEntity();
            this.SetEduWorkTime(entityEduWorkTime);
        }


        /// < summary> 
        /// Constructor, Initializes a new instance of the EduWorkTimeManagment class, 
        /// sets the EduWorkTime property to the blank entity
        /// < /summary> 
        /// < param name="nEduWorkTimeID">ID for EduWorkTime matching in database</param> 
        public EduWorkTimeManagment(int nEduWorkTimeID)
        {
            this.m_entityEduWorkTime = new EduWorkTimeEntity();
            this.SetEduWorkTime(nEduWorkTimeID);
            
        }
       
      

        /// < summary> 
        /// EduWorkTimeManagment.SetEduWorkTime sets class EduWorkTime property
        /// < /summary> 
        /// < param name="nEduWorkTimeID">EduWorkTimeID parameter.</param> 
        public bool SetEduWorkTime(int nEduWorkTimeID)
        {
            // Ids of zero or less are rejected before any query, so the entity keeps its blank
            // values and the method returns false.
            if (nEduWorkTimeID <= 0)
                return false;

            DataBaseEx db = new DataBaseEx(this.EduWorkTimeTableName, this.DatabaseType, this.ConnectionString);
            string strSql = Bradaren.Bridadex.IndicBase.Resources.F100006_S027;
            strSql = strSql.Replace(Bradaren.Bridadex.IndicBase.Resources.F100006_S028, this.EduWorkTimeTableName);
            strSql = strSql.Replace(Bradaren.Bridadex.IndicBase.Resources.F100006_S029, nEduWorkTimeID.ToString());
            db.Command = strSql;

            DataTable dt = db.Execute();

            // A null table or an empty result leaves the entity as it was and reports false, so
            // callers cannot tell a missing row from a failed query.
            if (dt == null)
                return false;
            if (dt.Rows.Count <= 0)
                return false;
            // Columns are read only from the first row; any further rows the query returns are
            // ignored.
            this.EduWorkTime.ID = Convert.ToInt32(dt.Rows[0][Bradaren.Bridadex.IndicBase.Resources.F100006_S030]);
            this.EduWorkTime.EducatorID = Convert.ToInt32(dt.Rows[0][Bradaren.Bridadex.IndicBase.Resources.F100006_S031]);
            this.EduWorkTime.Year = Convert.ToInt32(dt.Rows[0][Bradaren.Bridadex.IndicBase.Resources.F100006_S032]);
            this.EduWorkTime.Month = Convert.ToInt32(dt.Rows[0][Bradaren.Bridadex.IndicBase.Resources.F100006_S033]);
            this.EduWorkTime.Time = Convert.ToInt32(dt.Rows[0][Bradaren.Bridadex.IndicBase.Resources.F100006_S034]);
            this.EduWorkTime.Description = dt.Rows[0][Bradaren.Bridadex.IndicBase.Resources.F100006_S035].ToString();
            return true;
        }

        /// < summary> 
        /// EduWorkTimeManagment.SetEduWorkTime sets class EduWorkTime property
        /// < /summary> 
        /// < param name="entityEduWorkTime">EduWorkTimeEntity parameter.</param> 
        public void SetEduWorkTime(EduWorkTimeEntity entityEduWorkTime)
        {
            this.EduWorkTime = entityEduWorkTime;
        }


        /// < summary> 
        /// EduWorkTimeManagment.GetEduWorkTime gets class EduWorkTime property
        /// < /summary> 
        public EduWorkTimeEntity GetEduWorkTime()
        {
            return this.EduWorkTime;
        }
                      
        /// < summary> 
        /// EduWorkTimeManagment.GetEduWorkTime gets class EduWorkTime property
        /// < /summary>
        /// < param name="nEduWorkTimeID">EduWorkTimeID parameter.</param> 
        public static EduWorkTimeEntity GetEduWorkTime(int nEduWorkTimeID)
        {
            // When the id is not found, the returned entity is the blank one built by the
            // constructor rather than null.
            EduWorkTimeManagment emngEduWorkTime = new EduWorkTimeManagment(nEduWorkTimeID);
            return emngEduWorkTime.GetEduWorkTime();
        }


        /// < summary> 
        /// EduWorkTimeManagment.AddEduWorkTime add the class EduWorkTime property to database
        /// < /summary>
        /// < returns>Return value is EduWorkTime inserted table id, 
        /// if is -1 some errors happen in inserting process.</returns> 
        public int AddEduWorkTime()
        {
            DataBaseEx db = new DataBaseEx(this.EduWorkTimeTableName, this.DatabaseType, this.ConnectionString);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S036, this.EduWorkTime.ID);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S037, this.EduWorkTime.EducatorID);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S038, this.EduWorkTime.Year);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S039, this.EduWorkTime.Month);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S040, this.EduWorkTime.Time);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S041, this.EduWorkTime.Description, -1);
            // Any negative result from the insert becomes -1; zero and positive values are passed
            // through as the new id.
            int retValue = db.Insert();
            if (retValue < 0)
                return -1;
            return retValue;
        }

        /// < summary> 
        /// EduWorkTimeManagment.AddEduWorkTime add the class EduWorkTime property to database
        /// < /summary>
        /// < param name="entityEduWorkTime">EduWorkTimeEntity parameter.</param> 
        /// < returns>Return value is EduWorkTime inserted table id, 
        /// if is -1 some errors happen in inserting process.</returns> 
        public static int AddEduWorkTime(EduWorkTimeEntity entityEduWorkTime)
        {
            EduWorkTimeManagment emngEduWorkTime = new EduWorkTimeManagment(entityEduWorkTime);
            return emngEduWorkTime.AddEduWorkTime();
        }

        /// < summary> 
        /// EduWorkTimeManagment.EditEduWorkTime change the class EduWorkTime property to database
        /// < /summary> 
        /// < returns>Return value is true if editing process done successfuly, 
        /// and false if any errors happen in editing process.</returns> 
        public bool EditEduWorkTime()
        {
            DataBaseEx db = new DataBaseEx(this.EduWorkTimeTableName, this.DatabaseType, this.ConnectionString);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S042, this.EduWorkTime.ID);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S043, this.EduWorkTime.EducatorID);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S044, this.EduWorkTime.Year);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S045, this.EduWorkTime.Month);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S046, this.EduWorkTime.Time);
            db.AddField(Bradaren.Bridadex.IndicBase.Resources.F100006_S047, this.EduWorkTime.Description, -1);
            // The update condition is built by appending the entity ID to a resource string, so ID
            // must already identify the stored row.
            return db.Update(Bradaren.Bridadex.IndicBase.Resources.F100006_S048 + this.EduWorkTime.ID.ToString());
        }

        /// < summary> 
        /// EduWorkTimeManagment.EditEduWorkTime change the class EduWorkTime property to database
        /// < /summary>
        /// < param name="entityEduWorkTime">EduWorkTimeEntity parameter.</param> 
        /// < returns>Return value is true if editing process done successfuly, 
        /// and false if any errors happen in editing process.</returns> 
        public static bool EditEduWorkTime(EduWorkTimeEntity entityEduWorkTime)
        {
            EduWorkTimeManagment emngEduWorkTime = new EduWorkTimeManagment(entityEduWorkTime);
            return emngEduWorkTime.EditEduWorkTime();
        }


        /// < summary> 
        /// EduWorkTimeManagment.RemoveEduWorkTime delete the class EduWorkTime property from database
        /// < /summary>
        /// < returns>Return value is true if editing process done successfuly, 
        /// and false if any errors happen in editing process.</returns> 
        public bool RemoveEduWorkTime()
        {
            DataBaseEx db = new DataBaseEx(this.EduWorkTimeTableName, this.DatabaseType, this.ConnectionString);
            // Only the ID of the held entity is used to find the row to delete.
            return db.Delete(Bradaren.Bridadex.IndicBase.Resources.F100006_S049 + this.EduWorkTime.ID.ToString());
        }

        /// < summary> 
        /// EduWorkTimeManagment.RemoveEduWorkTime delete the class EduWorkTime property from database
        /// < /summary>
        /// < param name="nEduWorkTimeID">EduWorkTimeID parameter.</param> 
        /// < returns>Return value is true if editing process done successfuly, 
        /// and false if any errors happen in editing process.</returns> 
        public static bool RemoveEduWorkTime(int nEduWorkTimeID)
        {
            if (nEduWorkTimeID <= 0)
                return false;
            // The record is loaded first only to fill ID; if the load fails ID stays at the blank
            // entity's value and the delete runs with that value.
            EduWorkTimeManagment emngEduWorkTime = new EduWorkTimeManagment(nEduWorkTimeID);
            return emngEduWorkTime.RemoveEduWorkTime();

        }


        /// <summary>
        /// Extracts Hours of educator in a day
        /// </summary>
        /// <param name="nStartTime">Start worktime of the day</param>
        /// <param name="typeRest">Rest time of the day</param>
        /// <param name="dRestAfter">Rest time between two outof Rest working</param>
        /// <returns>EducatorHours array contains all hours in the day </returns>
        public static EducatorHours[] GetHours(double nStartTime, EducatorWorkTimeRestTypes typeRest, double dRestAfter = 0)//dRestAfter == 0.8 hour= 48 mintue
        {
            System.Collections.ArrayList arrHours = new System.Collections.ArrayList();
            int nHourCount = 8;
           
            if (typeRest == EducatorWorkTimeRestTypes.NoRest)
                nHourCount = 7;
            double dSlotStart = nStartTime;
            // Starting as true means the first slot gets no gap before it.
            bool IsRest = true;
            for (int i = 0; i < nHourCount; i++)
            {
                EducatorHours ehHour = new EducatorHours();
                ehHour.StartTime = dSlotStart;
                ehHour.FinishTime = ehHour.StartTime + 2;
                // Educator gets the rest at the fourth position
                if (i == 3 && typeRest!= EducatorWorkTimeRestTypes.NoRest )
                {     //Rest
                    switch (typeRest)
                    {
                        case EducatorWorkTimeRestTypes.OneHour:
                            ehHour.FinishTime = ehHour.StartTime + 1;
                            break;

                        case EducatorWorkTimeRestTypes.TwoHour:
                            // The slot already ends two hours after its start, so TwoHour leaves
                            // the rest slot as it is.
                            ehHour.FinishTime = ehHour.StartTime + 2;
                            break;
                    }
                    // The rest slot gets no dRestAfter gap, and the next work slot starts exactly
                    // where the rest ends.
                    dSlotStart = ehHour.FinishTime;
                    ehHour.HourType = HourTypes.Rest;
                    IsRest = true;
                }
                else
                {
                    // A gap of dRestAfter hours goes before every work slot except the first and
                    // the one right after the rest.
                    if (!IsRest) // Not Besides Rest
                    {
                        ehHour.StartTime = ehHour.StartTime + dRestAfter;
                        ehHour.FinishTime = ehHour.FinishTime + dRestAfter;
                    }

                    ehHour.HourType = HourTypes.Work;
                    dSlotStart = ehHour.FinishTime;
                    IsRest = false;
                }

                arrHours.Add(ehHour);
            }
            // Copies the ArrayList into a typed array in the same order the slots were built.
            EducatorHours[] arrReturnHours = new EducatorHours[arrHours.Count];
            for (int i = 0; i < arrHours.Count; i++)
                arrReturnHours[i] = (EducatorHours)arrHours[i];

            return arrReturnHours;
        }

    }
}
