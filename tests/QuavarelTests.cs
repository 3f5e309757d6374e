/*
 * Exercises the SMS module on top of the desktop setup, with the constructor preparing both the
 * desktop environment and the Quavarel database before each fact. Messages are stored through
 * AddSms, then edited, given new statuses, deactivated, counted and removed. Text and number rules
 * are checked as plain calls. SendThroughThePanel sends stored messages through SmsInteraction,
 * which writes each outcome back to the record and spends panel credit. Users and the special-send
 * catalogue are covered last.
 */
using System;
using System.Linq;
using Bradaren;
using Quavarel;
using Quavarel.SpecialSend;
using Xunit;

namespace Bradaren.Tests
{
    public class QuavarelTests
    {
        public QuavarelTests()
        {
            TestEnvironment.Desktop();
            TestEnvironment.QuavarelDatabase();
        }

        /// <summary>
        /// Stores an active, ready-to-send message created at 1403/03/24 10:15 and returns its new
        /// ID, or -2 when the number is rejected.
        /// </summary>
        private static int AddSms(string strNumber, bool bBulk = false, string strMessage = "Hello")
        {
            return new SmsManagment(new SmsEntity { Number = strNumber, Message = strMessage, IsBulkSending = bBulk, StatusID = SmsSendStatuses.ReadyToSend, Active = true, CreateDateTime = new PersianDateTime(14030324, 101500) }).AddSms();
        }

        [Fact]
        public void SmsRecords()
        {
            int nID = AddSms("09121234567");
            // A four-digit number is rejected with -2. A bulk message holds several numbers joined
            // by a vertical bar.
            Assert.Equal(-2, AddSms("0912"));
            int nOther = AddSms("09350000000|09360000000", true);

            SmsManagment manager = new SmsManagment(nID);
            Assert.Equal("09121234567", manager.Sms.Number);
            // The time 101500 appears as .1015 in compact form.
            Assert.Equal(14030324.1015, manager.Sms.CreateDateTime.ToCompact(), 6);
            manager.Sms.Message = "Changed";
            Assert.True(manager.EditSms());
            Assert.True(manager.SetSendDateTime(new PersianDateTime(14030325, 80000)));
            Assert.True(manager.SetSmsStatus(SmsSendStatuses.SentFailed));
            Assert.True(SmsManagment.SetSmsStatus(nOther, SmsSendStatuses.SentSuccessfully));
            // The static SetSmsStatus returns false for an ID that does not exist.
            Assert.False(SmsManagment.SetSmsStatus(999, SmsSendStatuses.SentFailed));
            Assert.True(SmsManagment.ActivateSms(nID, false));

            manager = new SmsManagment(nID);
            Assert.Equal("Changed", manager.Sms.Message);
            Assert.Equal(14030325, manager.Sms.SendDateTime.Date);
            Assert.False(manager.Sms.Active);

            SmsCounts counts = SmsManagment.GetSmsCount();
            // The deactivated message still counts: the total is 2, with none ready, one failed
            // (the first message) and one sent.
            Assert.Equal(new[] { 2, 0, 1, 1 }, new[] { counts.Total, counts.ReadyToSend, counts.SentFailed, counts.SentSuccessfully });
            // RevertToReady sets failed messages back to ready, so one message is ready
            // afterwards.
            Assert.True(SmsManagment.RevertToReady(SmsSendStatuses.SentFailed));
            Assert.Equal(1, SmsManagment.GetSmsCount().ReadyToSend);

            // Removing by None returns false. Removing by status and then by ID empties the table.
            Assert.False(SmsManagment.RemoveSmsByStatus(SmsSendStatuses.None));
            Assert.True(SmsManagment.RemoveSmsByStatus(SmsSendStatuses.SentSuccessfully));
            Assert.True(SmsManagment.RemoveSms(nID));
            Assert.Equal(0, SmsManagment.GetSmsCount().Total);
        }

        [Fact]
        public void SmsTextRules()
        {
            // Persian text fits 70 characters per part, so 71 characters need two parts and leave
            // 140 - 71 = 69. Up to 160 Latin characters fit in one part.
            SmsParts persian = SmsManagment.GetSmsParts(new string('س', 71));
            Assert.Equal(new[] { 2, 69, 71 }, new[] { persian.SmsCount, persian.RemainChars, persian.TotalChars });
            Assert.Equal(1, SmsManagment.GetSmsParts(new string('a', 160)).SmsCount);
            Assert.True(SmsManagment.IsMessagePersian("سلام"));
            Assert.False(SmsManagment.IsMessagePersian("Hello"));

            // A correct number has 11 digits starting with 0. Ten digits or a leading 1 make it
            // invalid, a dash makes it non-numerical, and an empty string has its own status.
            Assert.Equal(SmsManagment.SmsNumberStatuses.CorrectNumber, SmsManagment.GetNumberStatus("09121234567"));
            Assert.Equal(SmsManagment.SmsNumberStatuses.InvalidNumber, SmsManagment.GetNumberStatus("0912123456"));
            Assert.Equal(SmsManagment.SmsNumberStatuses.InvalidNumber, SmsManagment.GetNumberStatus("19121234567"));
            Assert.Equal(SmsManagment.SmsNumberStatuses.NoNumericalNumber, SmsManagment.GetNumberStatus("0912-123456"));
            Assert.Equal(SmsManagment.SmsNumberStatuses.EmptyNumber, SmsManagment.GetNumberStatus(""));

            Assert.Equal("اعتبار الکترونيک در سايت  کافي نمي باشد", SmsManagment.GetInteractionTitle(SmsInteractionStatuses.NoCredit));
            Assert.Equal("وضعيت ارتباط نامشخص است", SmsManagment.GetInteractionTitle(SmsInteractionStatuses.Unknown));
        }

        [Fact]
        public void SendThroughThePanel()
        {
            // Credit is read first so the spending can be checked. OldPanel returns -1 for credit.
            double dCredit = SmsInteraction.GetCredit("user1", "pass1", SmsPanelTypes.NewPanel);
            Assert.Equal(-1, SmsInteraction.GetCredit("user1", "pass1", SmsPanelTypes.OldPanel));

            int nID = AddSms("09121234567");
            Assert.Equal(SmsInteractionStatuses.EmptyUN, SmsInteraction.SendManage(nID, "", "pass1", "3000", SmsPanelTypes.NewPanel).SmsInteractionStatus);
            SmsStatus status = SmsInteraction.SendManage(nID, "user1", "pass1", "3000", SmsPanelTypes.NewPanel);
            Assert.Equal(SmsInteractionStatuses.Successful, status.SmsInteractionStatus);
            // A single number yields one receive ID, marks the record sent and costs one credit.
            // Sending the same record again is refused with AlreadySent.
            Assert.Single(status.ReceiveID);
            Assert.Equal(SmsSendStatuses.SentSuccessfully, new SmsManagment(nID).Sms.StatusID);
            Assert.Equal(dCredit - 1, SmsInteraction.GetCredit("user1", "pass1", SmsPanelTypes.NewPanel));
            Assert.Equal(SmsInteractionStatuses.AlreadySent, SmsInteraction.SendManage(nID, "user1", "pass1", "3000", SmsPanelTypes.NewPanel).SmsInteractionStatus);

            // The bulk message mixes Persian and Latin digits and yields one receive ID per number
            // through OldPanel. The NewPanel credit read afterwards is unchanged.
            int nBulk = AddSms("۰۹۱۲۰۰۰۰۰۰۱|09120000002", true);
            Assert.Equal(2, SmsInteraction.SendManage(nBulk, "user1", "pass1", "3000", SmsPanelTypes.OldPanel).ReceiveID.Length);
            Assert.Equal(dCredit - 1, SmsInteraction.GetCredit("user1", "pass1", SmsPanelTypes.NewPanel));

            // One bad number in a bulk list fails the whole send, and the record is stored as
            // SentFailed with InvalidNumber as its interaction ID.
            int nBad = AddSms("09120000001|0912", true);
            Assert.Equal(SmsInteractionStatuses.InvalidNumber, SmsInteraction.SendManage(nBad, "user1", "pass1", "3000", SmsPanelTypes.NewPanel).SmsInteractionStatus);
            SmsEntity failed = new SmsManagment(nBad).Sms;
            Assert.Equal(SmsSendStatuses.SentFailed, failed.StatusID);
            Assert.Equal(SmsInteractionStatuses.InvalidNumber, failed.InteractionID);

            // At 160 Latin characters per part, this message needs dCredit parts, one more than
            // the credit left. For example, with 5 credits at the start, 4 remain and 800
            // characters need 5 parts, so NoCredit comes back.
            int nLong = AddSms("09120000003", false, new string('a', 160 * (int)dCredit));
            Assert.Equal(SmsInteractionStatuses.NoCredit, SmsInteraction.SendManage(nLong, "user1", "pass1", "3000", SmsPanelTypes.NewPanel).SmsInteractionStatus);

            SmsInteraction panel = new SmsInteraction("user1", "pass1", "3000", SmsPanelTypes.NewPanel);
            int nUnread = panel.GetInboxCount(false);
            // A flash message sent to the panel's own line adds one unread inbox message, while a
            // two-digit number fails.
            Assert.Equal(SmsInteractionStatuses.Successful, panel.SendMono("3000", "سلام", true).SmsInteractionStatus);
            Assert.Equal(SmsInteractionStatuses.Failed, panel.SendMono("12", "x", false).SmsInteractionStatus);
            Assert.Equal(nUnread + 1, panel.GetInboxCount(false));

            // The last inbox entry is the message just sent. After GetMessages the unread count is
            // 0, and the count with true covers every message.
            Quavarel.SmsServiceEx.MessagesBL[] inbox = SmsInteraction.GetMessages("user1", "pass1", "3000", SmsPanelTypes.NewPanel);
            Assert.Equal("سلام", inbox.Last().Body);
            Assert.True(inbox.Last().IsFlash);
            Assert.Equal(0, panel.GetInboxCount(false));
            Assert.Equal(inbox.Length, SmsInteraction.GetInboxCount("user1", "pass1", true, SmsPanelTypes.NewPanel));
        }

        [Fact]
        public void QuavarelUsers()
        {
            Assert.False(UserManagment.IsExistUsername("مدیر"));
            // AddUser returns the new ID, after which the username exists. An unknown username
            // loads a user with ID 0.
            int nID = new UserManagment(new UserEntity { Username = "مدیر", Password = "pw", Name = "Ali", GroupID = 2, Active = true }).AddUser();
            Assert.True(UserManagment.IsExistUsername("مدیر"));

            UserEntity user = new UserManagment("مدیر").User;
            Assert.Equal(nID, user.ID);
            Assert.Equal("pw", user.Password);
            Assert.Equal(0, new UserManagment("nobody").User.ID);

            user.Family = "Karimi";
            // An empty password on edit keeps the stored one, so pw is read back afterwards.
            user.Password = "";
            Assert.True(new UserManagment(user).EditUser());
            Assert.True(UserManagment.ActivateUser(nID, false));
            user = new UserManagment(nID).User;
            Assert.Equal("Karimi", user.Family);
            Assert.Equal("pw", user.Password);
            Assert.False(user.Active);

            Assert.True(UserManagment.RemoveUser(nID));
            Assert.False(UserManagment.IsExistUsername("مدیر"));
        }

        [Fact]
        public void SpecialSendCatalogue()
        {
            SpecialSendEntity catalogue = new SpecialSendEntity();
            // The catalogue holds 15 items, each with its own message type.
            Assert.Equal(15, catalogue.Items.Count);
            Assert.Equal(15, catalogue.Items.Cast<SpecialSendElements>().Select(e => e.MessageType).Distinct().Count());

            // SetItem takes either a key name or a message type and makes that item the current
            // Element.
            catalogue.SetItem("Student Birthday");
            Assert.Equal(MessageTypes.StudentBirthday, catalogue.Element.MessageType);
            Assert.Equal("and Month(Birthdate) = Month(Date()) and Day(Birthdate) = Day(Date())", catalogue.Element.SQLFilterClause);
            catalogue.SetItem(MessageTypes.EducatorEducardExpireRemind);
            Assert.Equal(Parties.Educator, catalogue.Element.Party);
            Assert.Equal(DateTypes.DateRange, catalogue.Element.DateType);

            catalogue.Element.DefaultMessage = "edited";
            // Reset restores the default messages and undoes the edit. GetItem with an unknown key
            // returns an element whose KeyName is empty.
            catalogue.Reset();
            Assert.NotEqual("edited", catalogue.Element.DefaultMessage);
            Assert.Equal("Student Register", SpecialSendEntity.GetItem(MessageTypes.StudentRegister).KeyName);
            Assert.Equal("", SpecialSendEntity.GetItem("missing").KeyName);
        }
    }
}
