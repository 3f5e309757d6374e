/*
 * Builds an in-memory catalogue of fifteen predefined automatic SMS sends. Each one is a
 * SpecialSendElements that pairs a recipient party and message type with a mostly Oracle SQL
 * query, plus filter and sort fragments, a date mode, a title, a description and a default
 * message. Every constructor call rebuilds the whole list in a fixed order. The instance SetItem
 * overloads pick the current Element from that list by key name or message type, and Reset
 * replaces it with a freshly built copy of the same type. The static GetItem overloads build a
 * throwaway instance per call, so they never see changes made to another instance's Items.
 */
using System;
using System.Collections;

using Bradaren;
using Bradaren.Bridadex;

using Quavarel.SpecialSend;

namespace Quavarel.SpecialSend
{
	public class SpecialSendEntity
	{
		/// <summary>
		/// Holds the catalogue entries in the order Initialize adds them, and every lookup scans it
		/// front to back. Items hands out this same list, so callers that add or remove entries
		/// change what SetItem on this instance can find.
		/// </summary>
		ArrayList arrItems = new ArrayList ();
		/// <summary>
		/// Holds the current selection. It starts as a new, blank SpecialSendElements and stays
		/// that way until SetItem or Reset assigns another.
		/// </summary>
		SpecialSendElements m_ssElement = new SpecialSendElements ();

		/// <summary>
		/// The setter is private, so outside code can change the selection only through SetItem or
		/// Reset. After SetItem, the getter returns the same object held in arrItems, so property
		/// changes made through it alter that catalogue entry for this instance.
		/// </summary>
		public SpecialSendElements Element
		{
			get
			{
				return m_ssElement;
			}
			private set
			{
				m_ssElement = value;
			}
		}

		/// <summary>
		/// Each instance fills its own list; nothing is cached or shared between instances.
		/// </summary>
		public SpecialSendEntity ()
		{
			Initialize ();
		}
		/// <summary>
		/// The property is read-only, but it returns the list itself rather than a copy.
		/// </summary>
		public ArrayList Items
		{
			get
			{
				return arrItems;
			}
		}
		/// <summary>
		/// Adds the entries one after another, reusing the local e but creating a new
		/// SpecialSendElements before each block, so every list slot holds a distinct object. Most
		/// queries alias an ID, a name, Mobile and DateDesc for student or educator recipients.
		/// SQLFilterClause and SQLSortClause are kept as separate strings. The filters that exist
		/// begin with "and", so they read correctly only after a where clause.
		/// </summary>
		private void Initialize ()
		{
			SpecialSendElements e;

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentSessionExcRemind;
			e.KeyName = @"Student Session Exception";
			// Selects today's date exceptions for students. A registration row must match an
			// exception on class, date, student and description, fall on today's date and have a
			// null OnlineSurveyDoerID. MOD(date - trunc(date,'iw'), 7) is the day offset from the
			// start of the ISO week, so a Wednesday at midnight gives 2, which must equal
			// DayHourNumber. DateDesc joins the date, the class hour, the tblFIs name and the two
			// descriptions with ' - '.
			e.SQLCommand = @"select	  st.ID as StudentID
										, st.Name_e as StudentName
										, st.Mobiles as Mobile
										, to_char (rdt.RelatedDate, 'yyyy/mm/dd') || ' - ' || rdt.ClassHour || ' - ' || rdt.SelfSTR || ' - ' || rdt.DescriptionSTR as DateDesc
								from	  tblStudents st, 
										  (select rc.RelatedDate 
										        , rc.StudentID as StudentID
												, rc.ClassHour
												, fi.Name_e as SelfSTR
												, rc.Description || ' - ' || icdt.DateExceptionDescription as DescriptionSTR
										   from   tblDate_Exceptions icdt, tblFI_Registration rc, tblFIs fi
										   where  rc.ClubClassCategoryID = icdt.ClubClassCategoryID
										   and    rc.RelatedDate = icdt.DateException
										   and    rc.FIsID = fi.ID   
										   and    rc.StudentID = icdt.StudentID
										   and    rc.Description = icdt.DateExceptionDescription
										   and    Trunc(rc.RelatedDate) = Trunc(sysdate)
										   and    MOD (rc.RelatedDate - trunc(rc.RelatedDate,'iw'), 7) = icdt.DayHourNumber
										   and    rc.OnlineSurveyDoerID IS NULL
										 ) rdt
								where 	  st.ID = rdt.StudentID
								and 	  st.Status = 0 
								and 	  st.Mobiles > 0
								and	  SaleTypes = 0";
			// No filter or sort is needed, because the query itself pins rows to sysdate and takes
			// no date parameters.
			e.SQLFilterClause = @"";
			e.SQLSortClause = "";
			e.Title = @"یادآوری به هنرجویان بابت تغییرات هنرجو";
			e.Description = @"ارسال خودکار تغییرات نسبت به تاریخ برگزاری جلسات کلاس هنرجو در همان روز";
			e.DateType = DateTypes.DatePoint;
			// Bracketed tokens such as [BD] are plain text here; nothing in this class replaces
			// them.
			e.DefaultMessage = @"[BD],برنامه کلاس و زمان جلسات آموزشی شما در پژوهشگاه، دستخوش تغییر گردیده است. جهت اطلاع از جزئیات بیشتر لطفا به بخش آموزشی مراجعه نمائید.";

			arrItems.Add (e);
						
			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentSessionTheoRemind;
			e.KeyName = @"Student Session Theory";
			// Joins students with an AccessTypes 0 registration today (arc) to per-class progress
			// (cau) for classes that have any registration today. LearnedNumber counts a student's
			// registrations in a class up to today, and DC_FTS is SessionCount minus that count.
			// The last condition keeps DC_FTS of at most 2, including zero or negative values:
			// with SessionCount 20, a count of 18 gives 2 and is kept, while 17 gives 3 and is
			// dropped. select * returns every column of arc, cau and tblStudents instead of the
			// aliased set.
			e.SQLCommand = @"select * 
			                 from	(select distinct rc.StudentID
			                               , sum(rc.DurationMinute / cc.DurationMinuteSud) as DifSession
			                          from   tblClubClasss cc, tblFI_Registration rc
			                          where  cc.ID = rc.ClubClassCategoryID
			                          and    Trunc(rc.RelatedDate) = Trunc(SysDate)
			                          and    rc.AccessTypes = 0
			                          group by rc.StudentID) arc
			                      , (select cc.ID as CC_NO
			                           , cd.StudentID as CD_SID
			                           , cc.SessionCount as CC_SC
			                           , cc.DurationMinuteSud as CC_SD
			                           , cd.LearnedNumber as CD_STD
			                           , Round((cc.SessionCount * cc.DurationMinuteSud) / 60) || ':' || (Round(((Round((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cc.SessionCount * cc.DurationMinuteSud) / 60)) * 100) + 100) + substr(((Round((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cc.SessionCount * cc.DurationMinuteSud) / 60)) * 100 + 100), 3)) as CC_TH
			                           , cd.LearnedNumber || '/' || cc.SessionCount as CD_FTS
			                           , Round((cd.LearnedNumber * cc.DurationMinuteSud) / 60) || ':' || (Round(((Round((cd.LearnedNumber * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60)) * 100) + 100) + substr(((Round((cd.LearnedNumber * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60)) * 100 + 100), 3)) as CD_FTH
			                           , cc.SessionCount - cd.LearnedNumber as DC_FTS
			                           , Round(((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60)) || ':' || (Round(((Round(((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60)) - (((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60))) * 100) + 100) + substr(((Round(((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60)) - (((cc.SessionCount * cc.DurationMinuteSud) / 60) - ((cd.LearnedNumber * cc.DurationMinuteSud) / 60))) * 100 + 100), 3)) as DC_FTH
			                      from   tblClubClasss cc, (select count(rc.ID) as LearnedNumber, sum(round(rc.DurationMinute / cc.DurationMinuteSud)) as LearnedSession, rc.StudentID as StudentID, rc.ClubClassCategoryID as ClassID
			                                                from   tblFI_Registration rc, tblClubClasss cc
			                                                where rc.ClubClassCategoryID = cc.ID
			                                                and rc.RelatedDate <= TRUNC(SYSDATE)
			                                                group by rc.StudentID, rc.ClubClassCategoryID) cd
			                      where  cc.ID = cd.ClassID
			                      and    cc.ID in
			                               (select ClubClassCategoryID
			                                from   tblFI_Registration
			                                where  Trunc(RelatedDate) = Trunc(SysDate))) cau
			                      , tblStudents st
			 where arc.Studentid = cau.CD_SID
			 and cau.CD_SID = st.id
			 and st.status = 0
			 and st.mobiles > 0
			 and dc_fts <= 2";
			e.SQLFilterClause = "";
			e.SQLSortClause = "";
			e.Title = @"یادآوری به هنرجویان بابت جلسات تئوری";
			e.Description = @"ارسال خودکار پیامک یادآوری به هنرجویاني که حداکثر 2 جلسه تا پایان کلاس تئوری آنان باقی مانده است با ارقام جلسه و زمان باقی مانده.";
			e.DateType = DateTypes.DatePoint;
			e.DefaultMessage = @"[FD] [NS] عزیز، دوره تئوری شما دردانشکده آموزش جهت ارائه فردی گواهینامه در مهلت مقرر از طرف وزارت کشور در حال اتمام است."
			+ "باقیمانده دوره تئوری ["
			+ "TCF برگزار شده از ["
			+ "CF] از جلسات مشخص شما [SH]با مدت [SP] دقیقه به نام دیگرانه ثبت گردیده است. لطفا هر چه زودتر دوره تئوری خود را تکمیل و شرکت در آزمون های مرحله اول و دوم را پیگیری نمائید.";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentBirthday;
			e.KeyName = @"Student Birthday";
			e.SQLCommand = @"select st.ID as StudentID
			    , st.Name_e as StudentName
			    , st.Mobiles as Mobile
			    , to_char(st.Birthdate, 'yyyy/mm/dd', 'nls_calendar=persian') as DateDesc
			from tblStudents st
			where st.Status = 0
			and st.SaleTypes = 0";
			// The filter is chosen once, when the instance is built, from the configured database
			// type. A later change to AppParameters.DatabaseType affects only instances and
			// GetItem calls made after it.
			if (Bradaren.Samaneh.AppParameters.DatabaseType == Bradaren.DatabaseTypes.Access)
			{
			    // Uses Access syntax to compare the month and day of Birthdate with those of
			    // Date(), today.
			    e.SQLFilterClause = "and Month(Birthdate) = Month(Date()) and Day(Birthdate) = Day(Date())";
			}
			else
			{
			    // Uses Oracle syntax. Both sides are formatted as MMDD in the Persian calendar, so
			    // the match is on Persian month and day and the year is ignored.
			    e.SQLFilterClause = "and to_char(st.Birthdate, 'MMDD', 'nls_calendar=persian') = to_char(SYSDATE, 'MMDD', 'nls_calendar=persian')";
			}
			e.SQLSortClause = "order by Name_E";
			e.Title = "تبریک روز تولد به هنرجویان";
			e.Description = "ارسال خودکار تبریک روز تولد به هنرجویان";
			e.DateType = DateTypes.Birthdate;
			e.DefaultMessage = "روز تولد شما مبارک";

			arrItems.Add (e);


			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentRegister;
			e.KeyName = @"Student Register";
			e.SQLCommand = @"select	st.ID as StudentID
					, st.Name_e as StudentName
					, st.Mobiles as Mobile
					, to_char(st.RegisterDate, 'yyyy/mm/dd') as DateDesc
			from	  tblStudents st
			where	  st.Status = 0
			and 	  st.Mobiles > 0
			and	  SaleTypes = 0";
			// :FromDate and :ToDate are bind parameters that bound RegisterDate inclusively at
			// both ends. They appear only in this filter, which matches the DateRange mode below.
			e.SQLFilterClause = @"and st.RegisterDate >= :FromDate and st.RegisterDate <= :ToDate";
			// Lists the newest student IDs first.
			e.SQLSortClause = @"order by st.ID desc";
			e.Title = @"اطلاع رسانی ثبت نام هنرجویان";
			e.Description = @"ارسال خودکار پیامک ثبت نام هنرجویان جدید";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = 
			  "هنرجوی عزيز! با سلام و آرزوي موفقيت"
			+ ". اطلاعات ثبت نام شما در پژوهشگاه: [SC] [cytab][LF] "
			+ "شماره هنرجویی: [ST][cytab][LF] "
			+ "شماره عضويت: [CN][cytab][LF] "
			+ "شماره بندی [CN]_[ST][cytab][LF] "
			+ "زمان ثبت نام: [DT]";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentExamTheoList;
			e.KeyName = @"Student Exam. Theory List";
			// Keeps students whose record and exam entry share an exam date, with exam verify type
			// 2, test type 0 on both the exam and the record, VerifyStudentStatus 0 and
			// onlineconfirm 0. :RegisterDate is bound inside the main query rather than in
			// SQLFilterClause, so it needs a value even though the filter is empty. The extra RS
			// column carries the tblRecords ID.
			e.SQLCommand = @"select	  rst.ID as RS, st.ID as StudentID
					, st.Name_e as StudentName
					, st.Mobiles as Mobile
					, to_char(se.ExamDate, 'yyyy/mm/dd') || ' - ' || se.ExamTime as DateDesc
			from	  tblStudents st, tblRecords rst, "
			+ "(select s.* "
			+ "from 	  tblStudentExams se, tblSexams s "
			+ "where  	  se.ExamID = s.ID "
			+ "and 	  se.ExamVerifyTypes = 2 "
			+ "and s.ExamTestTypes = 0 "
			+ "and s.RegisterDate = :RegisterDate"
			+ ") se "
			+ "where	  st.ID = rst.StudentID "
			+ "and	  st.Status = 0 "
			+ "and	  rst.ExamTestTypes = 0 "
			+ "and	  rst.VerifyStudentStatus = 0 "
			+ "and 	  rst.onlineconfirm = 0 "
			+ "and 	  se.ExamDate = rst.ExamDate "
			+ "and 	  st.Mobiles > 0 "
			+ "and	  SaleTypes = 0";
			e.SQLFilterClause = "";
			e.SQLSortClause = @"order by st.RegisterDate, st.ID";
			e.Title = @"یادآوری به هنرجویان برای ارائه مدارک ثبت نام در آزمون تئوری (تا 24 ساعت)";
			e.Description = @"ارسال پیامک یادآوری و اطلاع رسانی ارائه مدارک ثبت نام در آزمون تئوری (تا 24 ساعت) به هنرجویانی که در لیست ثبت نام آنها ثبت شده است.";
			e.DateType = DateTypes.DatePoint;
			e.DefaultMessage = @"[FD] [NS] عزیز، جهت ارائه مدارک برای آزمون تئوری روز"
				+ "[DY] تاریخ [DD] ساعت [DH] لطفا قبل از پایان وقت آزمون به واحد آزمون در ساختمان آموزشی مراجعه کنید. "
				+ "در صورت عدم حضور، ارائه مدارک و بررسی آن حد اکثر تا دو هفته بعد برای شما امکان پذیر می باشد. "
				+ "دانشکده آموزش، مدارک شما را در صورت کامل بودن بررسی و طبق قوانین مصوب به وزارت محترم کشور ارسال می نماید.";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentExamExcList;
			e.KeyName = @"Student Exam. Excarpt List";
			// Matches the previous query except that both ExamTestTypes conditions are 1 instead
			// of 0.
			e.SQLCommand = @"select	  rst.ID as RS, st.ID as StudentID
					, st.Name_e as StudentName
					, st.Mobiles as Mobile
					, to_char(se.ExamDate, 'yyyy/mm/dd') || ' - ' || se.ExamTime as DateDesc
			from	  tblStudents st, tblRecords rst, "
			+ "(select s.* "
			+ "from 	  tblStudentExams se, tblSexams s "
			+ "where  	  se.ExamID = s.ID "
			+ "and 	  se.ExamVerifyTypes = 2 "
			+ "and s.ExamTestTypes = 1 "
			+ "and s.RegisterDate = :RegisterDate"
			+ ") se "
			+ "where	  st.ID = rst.StudentID "
			+ "and	  st.Status = 0 "
			+ "and	  rst.ExamTestTypes = 1 "
			+ "and	  rst.VerifyStudentStatus = 0 "
			+ "and 	  rst.onlineconfirm = 0 "
			+ "and 	  se.ExamDate = rst.ExamDate "
			+ "and 	  st.Mobiles > 0 "
			+ "and	  SaleTypes = 0";
			e.SQLFilterClause = "";
			e.SQLSortClause = @"order by st.RegisterDate, st.ID";
			e.Title = @"یادآوری به هنرجویان برای ارائه مدارک ثبت نام در آزمون پایان مدت (تا 24 ساعت)";
			e.Description = @"ارسال پیامک یادآوری و اطلاع رسانی ارائه مدارک ثبت نام در آزمون پایان مدت (تا 24 ساعت) به هنرجویانی که در لیست ثبت نام آنها ثبت شده است.";
			e.DateType = DateTypes.DatePoint;
			e.DefaultMessage = @"[FD] [NS] عزیز، جهت ارائه مدارک برای آزمون پایان مدت روز"
				+ "[DY] تاریخ [DD] ساعت [DH] لطفا قبل از پایان وقت آزمون به واحد آزمون در ساختمان آموزشی مراجعه کنید. "
				+ "در صورت عدم حضور، ارائه مدارک و بررسی آن حد اکثر تا دو هفته بعد برای شما امکان پذیر می باشد. "
				+ "دانشکده آموزش، مدارک شما را در صورت کامل بودن بررسی و طبق قوانین مصوب به وزارت محترم کشور ارسال می نماید."
				+ ".";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentExamTheoAccept;
			e.KeyName = @"Student Exam. Theory Accept";
			// Unlike the list queries, this one takes no :RegisterDate parameter. Rows need
			// VerifyStudentStatus 2, SendSMS 0 and exam type 0, and the date range comes from the
			// filter below.
			e.SQLCommand = @"select	  rst.ID as RS, st.ID as StudentID
					, st.Name_e as StudentName
					, st.Mobiles as Mobile
					, to_char(rst.ExamDate, 'yyyy/mm/dd') as DateDesc
			from	  tblStudents st, tblRecords rst, "
			+ "(select s.* "
			+ "from 	  tblStudentExams se, tblSexams s "
			+ "where  	  se.ExamID = s.ID "
			+ "and 	  se.ExamVerifyTypes = 2 "
			+ "and 	  s.ExamTestTypes = 0 "
			+ ") se "
			+ "where	  st.ID = rst.StudentID "
			+ "and	  st.Status = 0 "
			+ "and	  rst.ExamTestTypes = 0 "
			+ "and	  rst.VerifyStudentStatus = 2 "
			+ "and	  rst.SendSMS = 0 "
			+ "and 	  rst.ExamDate = se.ExamDate "
			+ "and 	  st.Mobiles > 0 "
			+ "and	  SaleTypes = 0";
			// The range applies to the record's ExamDate and is inclusive at both ends.
			e.SQLFilterClause = @"and	  rst.ExamDate >= :FromDate and rst.ExamDate <= :ToDate";
			e.SQLSortClause = @"order by st.RegisterDate, st.ID";
			e.Title = @"اطلاع رسانی ثبت نامهای تائید شده در آزمون تئوری";
			e.Description = @" ارسال خودکار پیامک ثبت نام های تائيد شده در آزمون تئوری";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = 
			  "ثبت نام شما در آزمون تئوری رانندگی در تاریخ [DD] ثبت شماره پذیرش شما توسط "
			+ "آموزشگاه: [YD] "
			+ "شماره هنرجویی شما در این آموزشگاه: [ST] "
			+ "شماره مجوز آموزش توسط همکار شما: [PI] "
			+ "با تشکر";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentExamExcAccept;
			e.KeyName = @"Student Exam. Excarpt Accept";
			// Matches the previous entry with type 1, except that VerifyStudentStatus >= 2 also
			// admits any higher status.
			e.SQLCommand = @"select	  rst.ID as RS, st.ID as StudentID
					, st.Name_e as StudentName
					, st.Mobiles as Mobile
					, to_char(rst.ExamDate, 'yyyy/mm/dd') as DateDesc
			from	  tblStudents st, tblRecords rst, "
			+ "(select s.* "
			+ "from 	  tblStudentExams se, tblSexams s "
			+ "where  	  se.ExamID = s.ID "
			+ "and 	  se.ExamVerifyTypes = 2 "
			+ "and s.ExamTestTypes = 1 "
			+ ") se "
			+ "where	  st.ID = rst.StudentID "
			+ "and	  st.Status = 0 "
			+ "and	  rst.ExamTestTypes = 1 "
			+ "and	  rst.VerifyStudentStatus >= 2 "
			+ "and	  rst.SendSMS = 0 "
			+ "and 	  rst.ExamDate = se.ExamDate "
			+ "and 	  st.Mobiles > 0 "
			+ "and	  SaleTypes = 0";
			e.SQLFilterClause = @"and	  rst.ExamDate >= :FromDate and rst.ExamDate <= :ToDate";
			e.SQLSortClause = @"order by st.RegisterDate, st.ID";
			e.Title = @"اطلاع رسانی ثبت نامهای تائید شده در آزمون فردی گواهینامه";
			e.Description = @"ارسال خودکار پیامک ثبت نام های تائيد شده در آزمون فردی گواهینامه ";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = 
			  "ثبت نام شما در آزمون فردی گواهینامه رانندگی در تاریخ [DD] ثبت شماره پذیرش شما توسط "
			+ "آموزشگاه: [YD] "
			+ "شماره هنرجویی شما در این آموزشگاه: [ST] "
			+ "شماره مجوز آموزش توسط همکار شما: [PI] "
			+ "با تشکر";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentHoliday;
			e.KeyName = @"Student Holiday";
			// The inner distinct collapses a student with several registrations in the range into
			// one row before the join. The result still has one row per matching exception. The
			// date range applies to both subqueries, so only exceptions in the range are reported.
			e.SQLCommand = @"select	  st.ID as StudentID
					, st.Name_e as StudentName
					, st.Mobiles as Mobile
					, to_char (rdt.RelatedDate, 'yyyy/mm/dd') || ' - ' || rdt.ClassHour || ' - ' || rdt.SelfSTR || ' - ' || rdt.DescriptionSTR as DateDesc
					from (select distinct st.ID as StudentID
								, st.Name_e as StudentName
								, st.Mobiles as Mobile
					from      tblStudents st, tblFI_Registration rc
					where     st.Status = 0
					and       st.Mobiles > 0
					and       st.ID = rc.StudentID
					and 	  rc.RelatedDate >= :FromDate and rc.RelatedDate <= :ToDate 
					and		  SaleTypes = 0) st,
					(select rc.RelatedDate 
						        , rc.StudentID as StudentID
								, rc.ClassHour
								, fi.Name_e as SelfSTR
								, rc.Description || ' - ' || icdt.DateExceptionDescription as DescriptionSTR
					   from   tblDate_Exceptions icdt, tblFI_Registration rc, tblFIs fi
					   where  rc.ClubClassCategoryID = icdt.ClubClassCategoryID
					   and    rc.RelatedDate = icdt.DateException
					   and    rc.FIsID = fi.ID   
					   and    rc.StudentID = icdt.StudentID
					   and    rc.Description = icdt.DateExceptionDescription
					   and    MOD (rc.RelatedDate - trunc(rc.RelatedDate,'iw'), 7) = icdt.DayHourNumber
					   and    rc.OnlineSurveyDoerID IS NULL
					   and    rc.RelatedDate >= :FromDate and rc.RelatedDate <= :ToDate
					 ) rdt
				where st.StudentID = rdt.StudentID
				and 	  st.Mobile <> 0 and st.Mobile is not null";
			// No filter or sort is set, because the :FromDate and :ToDate range already sits
			// inside SQLCommand twice and must be bound there.
			e.SQLFilterClause = @"";
			e.SQLSortClause = @"";
			e.Title = @"یادآوری به هنرجویان بابت تغییر جلسات هنرجویان";
			e.Description = @"ارسال خودکار یادآوری به هنرجویاني که تاریخ جلسات آنان در فواصل زمانی مشخصی تغییر کرده است";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = 
			  "برنامه کلاس و زمان جلسات آموزشی شما در پژوهشگاه، دستخوش تغییر گردیده است. "
			+ "جهت اطلاع از جزئیات بیشتر لطفا به بخش آموزشی مراجعه نمائید.";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Student;
			e.MessageType = MessageTypes.StudentDebitRemind;
			e.KeyName = @"Student Debit Remind";
			// Status must be one of the listed codes, and DebitSMSCounter may be anything but 4,
			// with null counting as not 4. nvl maps a null DebitSMSDate to today, and today <
			// today is false, so students with no DebitSMSDate are excluded; only those whose
			// DebitSMSDate is before today pass. DateDesc is DebitMonth plus one, with null read
			// as 0: a null gives 1 and 3 gives 4.
			e.SQLCommand = @"select st.ID as StudentID
			    , st.Name_e as StudentName
			    , st.Mobiles as Mobile
			    , nvl(st.DebitMonth, 0) + 1 as DateDesc
			    from tblStudents st
			    where st.Status in (0, 61, 71, 81, 91)
			    and (st.DebitSMSCounter <> 4 or st.DebitSMSCounter is null)
			    AND nvl(st.DebitSMSDate, TRUNC(sysdate)) < TRUNC(sysdate)
			    and st.Mobiles > 0
			and	  SaleTypes = 0";
			// nvl treats a missing CountedSaleCounter as 0. SaleCounter 5 with CountedSaleCounter
			// 4 passes, and SaleCounter 1 with no counted value also passes, while any other gap
			// is excluded.
			e.SQLFilterClause = "and (st.SaleCounter - nvl(st.CountedSaleCounter, 0)) = 1";
			e.SQLSortClause = @"ORDER BY StudentID";
			e.Title = @"یادآوری به هنرجویانیکه دو جلسه و 8 ساعت از پایان یادگیری نهائی آنان باقی مانده است";
			e.Description = @"ارسال خودکار پیامک یادآوری به هنرجویانی که دوجلسه و 8 ساعت قبل از تمام شدن تاریخ پایان یادگیری نهائی آنان باقی مانده است";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = 
			  "هنرجوی گرامی [NS] ، جلسات آموزشی آزاد شما در پژوهشگاه رو به پایان است . در صورت تمایل تا تاريخ " 
			+ "[DD] "
			+ "ماه، جلسات باقیمانده شما همراه زمانبندی آن به شما اعلام می گردد، در غیراینصورت قرارداد آموزش آزاد پژوهشگاه شما منقضی خواهد شد."
			+ "سازمان فناوري اطلاعات راهور";

			arrItems.Add (e);

			e = new SpecialSendElements();
			e.Party = Parties.Educator;
			e.MessageType = MessageTypes.EducatorHoliday;
			e.KeyName = @"Educator Holiday";
			// Selects educator date exceptions within a range. Both parameters go through TO_DATE
			// with the dd/mm/yyyy format, unlike the student entries, which compare them to dates
			// directly. Decode puts the staff Name_E into DescriptionSTR only when RelatedDate is
			// not null. Only tblFIs rows with Position 21 or 26 and a mobile that is neither 0 nor
			// null are kept.
			e.SQLCommand = @"select fi.Educator_ID as EducatorID
					, fi.Name_E as EducatorName
					, fi.Mobile as Mobile
					, to_char (rdt.RelatedDate, 'yyyy/mm/dd') || ' - ' || rdt.ClassHour || ' - ' || rdt.SelfSTR || ' - ' || rdt.DescriptionSTR as DateDesc
				from	  tblFIs fi, "
			+ "(select rc.RelatedDate "
			+ "        , cc.Educator_ID "
			+ "        , rc.ClassHour "
			+ "        , fi.Name_E || '-' || fi.Name as SelfSTR "
			+ "        , to_char (rc.RelatedDate, 'HH24:mi') || ':' || Decode(rc.RelatedDate, NULL, '', stf.Name_E) || '-' || rc.Description || '-' || icdt.DateExceptionDescription as DescriptionSTR "
			+ "   from   tblDate_Exceptions icdt, tblFI_Registration rc, tblClubClasss cc, tblStaffs stf, tblFIs fi "
			+ "   where  rc.ClubClassCategoryID = icdt.ClubClassCategoryID "
			+ "   and    rc.RelatedDate = icdt.DateException "
			+ "   and    cc.Educator_ID = stf.ID "
			+ "   and    rc.FIsID = fi.ID   "
			+ "   and    rc.ClubClassCategoryID = cc.ID "
			+ "   and    rc.Description = icdt.DateExceptionDescription "
			+ "   and    MOD (rc.RelatedDate - trunc(rc.RelatedDate,'iw'), 7) = icdt.DayHourNumber "
			+ "   and    rc.RelatedDate between TO_DATE(:FromDate, 'dd/mm/yyyy') and TO_DATE (:ToDate, 'dd/mm/yyyy')) rdt "
			+ "where fi.Educator_ID = rdt.Educator_ID "
			+ "and 	  fi.Mobile <> 0 and fi.Mobile is not null " 
			+ "and fi.Position in (21, 26)";
			e.SQLFilterClause = @"";
			e.SQLSortClause = @"order by EducatorID";
			e.Title = @"یادآوری به هنرآموزان بابت تغییر برنامه کلاس های آموزشی";
			e.Description = @"ارسال خودکار یادآوری به هنرآموزانی که تاریخ برگزاری کلاسهای آموزشی آنان در فواصل زمانی مشخصی تغییر کرده است";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = @"برنامه کلاس و یا زمان جلسات آموزشی شما در پژوهشگاه، دستخوش تغییر گردیده است. "
			  + "جهت اطلاع از جزئیات بیشتر لطفاً به بخش آموزشی مراجعه نمائید.";

			arrItems.Add(e);

			e = new SpecialSendElements();
			e.Party = Parties.Educator;
			e.MessageType = MessageTypes.EducatorSessionExcReminde;
			e.KeyName = @"Educator Session Exception";
			// Has the same shape as the previous entry but is restricted to today through
			// Trunc(RelatedDate) = Trunc(sysdate) instead of a parameter range, so it needs no
			// bind values.
			e.SQLCommand = @"select fi.Educator_ID as EducatorID
					, fi.Name_E as EducatorName
					, fi.Mobile as Mobile
					, to_char (rdt.RelatedDate, 'yyyy/mm/dd') || ' - ' || rdt.ClassHour || ' - ' || rdt.SelfSTR || ' - ' || rdt.DescriptionSTR as DateDesc
				from	  tblFIs fi, 
			(select rc.RelatedDate 
			        , cc.Educator_ID
			        , rc.ClassHour
			        , fi.Name_E || '-' || fi.Name as SelfSTR
			        , to_char (rc.RelatedDate, 'HH24:mi') || ':' || Decode(rc.RelatedDate, NULL, '', stf.Name_E) || '-' || rc.Description || '-' || icdt.DateExceptionDescription as DescriptionSTR
			   from   tblDate_Exceptions icdt, tblFI_Registration rc, tblClubClasss cc, tblStaffs stf, tblFIs fi
			   where  rc.ClubClassCategoryID = icdt.ClubClassCategoryID
			   and    rc.RelatedDate = icdt.DateException
			   and    cc.Educator_ID = stf.ID
			   and    rc.FIsID = fi.ID   
			   and    rc.ClubClassCategoryID = cc.ID
			   and    rc.Description = icdt.DateExceptionDescription
			   and    Trunc(rc.RelatedDate) = Trunc(sysdate)
			   and    MOD (rc.RelatedDate - trunc(rc.RelatedDate,'iw'), 7) = icdt.DayHourNumber) rdt
			where fi.Educator_ID = rdt.Educator_ID
			and 	  fi.Mobile <> 0 and fi.Mobile is not null " 
			+ "and fi.Position in (21, 26)";
			e.SQLFilterClause = @"";
			e.SQLSortClause = @"";
			e.Title = @"یادآوری به هنرآموزان بابت تغییر برنامه کلاس های آموزشی";
			e.Description = @"ارسال خودكار تغییرات کلاس های آموزشی هنرآموز در همان روز";
			e.DateType = DateTypes.DatePoint;
			e.DefaultMessage = @"برنامه کلاس و یا زمان جلسات آموزشی شما در پژوهشگاه، دستخوش تغییر گردیده است. "
			  + "جهت اطلاع از جزئیات بیشتر لطفاً به بخش آموزشی مراجعه نمائید.";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Educator;
			e.MessageType = MessageTypes.EducatorInspectioneExpireRemind;
			e.KeyName = @"Educator Inspection Expired";
			// 1461 days is 4 × 365 + 1, four years counting one leap day. The same offset appears
			// in DateDesc, the filter and the sort, and must change in all three together. Only
			// educators with a class are listed, one row each however many classes they have.
			e.SQLCommand = @"select fi.Educator_ID as EducatorID, fi.Name_E as EducatorName, fi.Mobile, to_char(fi.Inspection_date + 1461, 'yyyy/mm/dd') as DateDesc
			from tblFIs fi
			where fi.Educator_ID in (select cc.educator_id from tblClubClasss cc)
			and fi.Position in (21, 26)";
			// between is inclusive, so an expiry landing exactly on :FromDate or :ToDate is
			// listed.
			e.SQLFilterClause = @" and fi.Inspection_date + 1461 between :FromDate and :ToDate";
			e.SQLSortClause = @"order by Inspection_date + 1461 ASC";
			e.Title = @"یادآوری انقضای استانداردی هنرآموزان";
			e.Description = @" ارسال خودكار پيامک انقضای استانداردی هنرآموزان در بازه زمانی مشخص";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = @"استانداردی شما در دانشکده آموزش در تاریخ "
			  + "[DD]"
			  + "منقضی می گردد جهت تمدید به بخش استانداردی مراجعه نمائید.";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Educator;
			e.MessageType = MessageTypes.EducatorInsuranceExpireRemind;
			e.KeyName = @"Educator Insurance Expired";
			// Same educators as the inspection entry, one row each. Rows are ordered by the nearest
			// expiry first.
			e.SQLCommand = @"select fi.Educator_ID as EducatorID, fi.Name_E as EducatorName, fi.Mobile, to_char(fi.EndInsuranceDate, 'yyyy/mm/dd') as DateDesc
			from tblFIs fi
			where fi.Educator_ID in (select cc.educator_id from tblClubClasss cc)
			and fi.Position in (21, 26)";
			e.SQLFilterClause = @" and fi.EndInsuranceDate between :FromDate and :ToDate";
			e.SQLSortClause = @"order by fi.EndInsuranceDate ASC";
			e.Title = @"یادآوری انقضای بیمه هنرآموزان";
			e.Description = @" ارسال خودکار پیامک انقضای بیمه هنرآموزان در بازه زمانی مشخص";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = @"تاریخ انقضای بیمه حوادث سرنشین حقوقی شما در دانشکده آموزش در تاریخ"
			  + "[DD]"
			  + "منقضی می  گردد جهت تمدید به بخش مربوطه مراجعه نمائید.";

			arrItems.Add (e);

			e = new SpecialSendElements ();
			e.Party = Parties.Educator;
			e.MessageType = MessageTypes.EducatorEducardExpireRemind;
			e.KeyName = @"Educator Educard Expired";
			// Same educators and ordering as the insurance entry, keyed on EndingValidity.
			e.SQLCommand = @"select fi.Educator_ID as EducatorID, fi.Name_E as EducatorName, fi.Mobile, to_char(fi.EndingValidity, 'yyyy/mm/dd') as DateDesc
			from tblFIs fi
			where fi.Educator_ID in (select cc.educator_id from tblClubClasss cc)
			and fi.Position in (21, 26)";
			e.SQLFilterClause = @" and fi.EndingValidity between :FromDate and :ToDate";
			e.SQLSortClause = @"order by fi.EndingValidity ASC";
			e.Title = @"یادآوری انقضای تاریخ صدور شماره تلفن ثابت و کارت اعتبار شغلی هنرآموزان";
			e.Description = @" ارسال خودكار پيامک انقضای تاریخ صدور شماره تلفن ثابت و کارت اعتبار شغلی هنرآموزان";
			e.DateType = DateTypes.DateRange;
			e.DefaultMessage = @"تاریخ صدور شماره تلفن ثابت و کارت اعتبار شغلی شما در دانشکده آموزش در تاریخ"
			  + "[DD]"
			  + "منقضی می  گردد جهت تمدید به بخش مربوطه مراجعه نمائید.";

			arrItems.Add(e);			
		}
		/// <summary>
		/// Reloads the selection from a fresh catalogue by its current MessageType, which discards
		/// any property changes made through Element. If no entry has that type, Element becomes a
		/// new blank SpecialSendElements. Either way, the new Element is a different object from
		/// the matching entry in this instance's Items.
		/// </summary>
		public void Reset()
		{
			m_ssElement = GetItem (Element.MessageType);
		}
		/// <summary>
		/// Scans every entry without stopping, so when several share a key name the last one wins.
		/// If none matches, Element keeps its previous value. The comparison is ordinal and
		/// case-sensitive, as with string ==.
		/// </summary>
		public void SetItem (string strKeyName)
		{
			foreach (SpecialSendElements element in arrItems)
			{
				if (element.KeyName == strKeyName)
				{
					Element = element;
				}
			}
		}
		/// <summary>
		/// Runs the same scan by MessageType: the last match wins, and no match leaves Element
		/// unchanged.
		/// </summary>
		public void SetItem (MessageTypes Type)
		{
			foreach (SpecialSendElements element in arrItems)
			{
				if (element.MessageType == Type)
				{
					Element = element;
				}
			}
		}
		/// <summary>
		/// Builds a complete new catalogue on each call and returns the first entry whose key name
		/// matches ordinally and case-sensitively. The result is tied to no other instance, so
		/// changing it affects no existing Items list, and each call pays for building all fifteen
		/// entries.
		/// </summary>
		public static SpecialSendElements GetItem (string strKeyName)
		{
			SpecialSendEntity pEntity = new SpecialSendEntity ();

			foreach (SpecialSendElements element in pEntity.arrItems)
			{
				if (element.KeyName == strKeyName)
				{
					return element;
				}
			}

			// A missing key yields a new blank element, never null, so callers cannot detect a
			// miss with a null check.
			return new SpecialSendElements ();
		}
		/// <summary>
		/// Works like the key-name lookup but matches by MessageType. The first match wins, which
		/// differs from SetItem's last-match rule only if two entries share a type.
		/// </summary>
		public static SpecialSendElements GetItem(MessageTypes Type)
		{
			SpecialSendEntity pEntity = new SpecialSendEntity ();

			foreach (SpecialSendElements element in pEntity.arrItems)
			{
				if (element.MessageType == Type)
				{
					return element;
				}
			}

			return new SpecialSendElements ();
		}
	}
}
