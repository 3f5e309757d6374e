/*
 * Extension methods fill WinForms combo, checked-list and list boxes from an OleDb query and then
 * read, insert, find or select entries by the value each ListItems entry carries. Each Fill builds
 * a SELECT from the table, column, filter and sort arguments, opens its own connection and turns
 * every row into a ListItems whose Text joins the display columns and whose Value is the value
 * column as a string. The lookup and selection helpers cast every entry back to ListItems, so they
 * assume the control holds only entries made by Fill or InsertItem. The remaining static methods
 * shut down or restart the machine through WMI, switch the current input language, and upload a
 * string to an FTP URI.
 */
using System.Windows.Forms;
using System;
using Drawing = System.Drawing;
using System.IO;
using System.Data.OleDb;
using System.Data;
using System.Text;
using System.Management;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Drawing.Printing;
using System.Net;
using System.Runtime.CompilerServices;

namespace Bradaren
{
    /// <summary>
    /// List entry that shows Text in a control while carrying a separate Value used for lookup and
    /// selection.
    /// </summary>
    public class ListItems
    {
        /// <summary>
        /// Starts as an empty string, so ToString never returns null unless Text is later set to
        /// null.
        /// </summary>
        private string m_strText = "";
        /// <summary>
        /// A fresh object by default, so Equals-based lookups match it only by reference, and its
        /// ToString is "System.Object" rather than an empty string.
        /// </summary>
        private object m_objValue = new object();

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_strText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_strText = value;
        }

        public object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_objValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_objValue = value;
        }

        /// <summary>
        /// List and combo boxes display the item through ToString, so this is what the user sees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListItems()
        {
            m_strText = "";
            // An item built this way shows an empty line, and the string lookups see its value as
            // "System.Object", so it never matches a search for "".
            m_objValue = new object();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListItems(string strText, object objValue)
        {
            // Neither argument is checked, so a null Value reaches the lookups that call ToString
            // on it.
            m_strText = strText;
            m_objValue = objValue;
        }
    }

    /// <summary>
    /// Extension methods that fill list controls from an OleDb table and find or select items by
    /// value; every item is assumed to be a ListItems, and any other item type throws an
    /// InvalidCastException.
    /// </summary>
    internal static class WinApps
    {
        #region ComboBox Controls

        /// <summary>
        /// The Fill methods test only for Ascending, so Descending and any other cast value both
        /// produce DESC.
        /// </summary>
        public enum FieldSortType
        {
            Ascending = 1,
            Descending = 2
        }

        /// <summary>
        /// Loads rows into the combo box, with strTextFieldName holding one or more space-separated
        /// column names joined into the display text. All arguments are pasted into the SQL
        /// unescaped, so they must be column names and clauses, never raw user input. Returns false
        /// for no rows or any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Fill(this ComboBox cmbControl, string strTableName, string strConnectionString, string strTextFieldName, string strValueFieldName,
            string strFilterClause = "", string strSortFieldName = "", FieldSortType fstFieldName = FieldSortType.Ascending)
        {
            // The sort suffix is used only when strSortFieldName is non-empty; without it, no
            // ORDER BY is added and rows arrive in the provider's order.
            string strSortType = fstFieldName == FieldSortType.Ascending ? " ASC" : " DESC";

            // The ORDER BY adds the text field as a tiebreaker; a multi-column text field like
            // "Name Family" goes into both SELECT and ORDER BY as "Name , Family".
            OleDbCommand cmd = new OleDbCommand("SELECT " + (string.IsNullOrEmpty(strValueFieldName) ? "" : strValueFieldName + " , ") + strTextFieldName.Replace(" ", " , ") +
                " FROM " + strTableName +
                (string.IsNullOrEmpty(strFilterClause) ? "" : " WHERE " + strFilterClause) +
                (string.IsNullOrEmpty(strSortFieldName) ? "" : " ORDER BY " + strSortFieldName + strSortType + " , " + strTextFieldName.Replace(" ", " , ")), new OleDbConnection(strConnectionString));

            // For table Persons, text "Name Family", value "ID", filter "Active=1", sort "Family"
            // descending, the command text is "SELECT ID , Name , Family FROM Persons WHERE
            // Active=1 ORDER BY Family DESC , Name , Family". Because the command and connection
            // are built before the try, a null strTextFieldName or a malformed connection string
            // throws to the caller instead of returning false.
            try
            {
                // An open failure is caught below and returns false with the existing items
                // untouched.
                cmd.Connection.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                // With no rows the existing items are kept unchanged, because Clear runs only
                // after rows are known to exist.
                if (dr.HasRows == false)
                {
                    // The finally block closes the connection again on this path; closing an
                    // already closed connection has no effect.
                    cmd.Connection.Close();
                    dr.Close();
                    return false;
                }
                cmbControl.Items.Clear();

                // The display text is built from each space-separated column name; for "Name
                // Family" a row gives "Ali Rezaei " with a trailing space.
                string[] arrFieldName = strTextFieldName.Split(new string[] { " " }, 100, StringSplitOptions.None);
                // Column names must be separated by exactly one space, since both the SQL Replace
                // and this Split treat each single space as a separator; at most 100 names are
                // split out.
                string strTemp = "";

                // Items are added in reader order, so the ORDER BY decides the display order.
                while (dr.Read())
                {
                    strTemp = "";
                    ListItems objItem = new ListItems();
                    // A database NULL reads as DBNull, whose ToString is empty, so that column
                    // adds only its trailing space.
                    for (int i = 0; i < arrFieldName.Length; i++)
                        strTemp += dr[arrFieldName[i]].ToString().ToPersianDigit() + " ";

                    objItem.Text = strTemp;

                    // The value is always stored as a string here, so int-based lookups rely on
                    // conversion.
                    if (!string.IsNullOrEmpty(strValueFieldName))
                        objItem.Value = dr[strValueFieldName].ToString();
                    else
                        objItem.Value = "";

                    // Items.Add appends, so rows land after the Clear above in the order they were
                    // read.
                    cmbControl.Items.Add(objItem);
                }
            }
            catch
            {
                // A failure partway through leaves the items already added, since the list was
                // cleared before reading began.
                return false;
            }
            finally
            {
                // Runs on every exit, including the early no-rows return and the catch.
                cmd.Connection.Close();
            }
            // Reached only after at least one row was read, so true means the list was replaced.
            return true;
        }

        /// <summary>
        /// The dummy parameter only picks the overload; it returns the raw Value or null when
        /// nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object SelectedItemValue(this ComboBox cmbControl, object objDummy)
        {
            // Checking Count first makes an empty control return null without touching
            // SelectedItem.
            if (cmbControl.Items.Count == 0)
                return null;
            if (cmbControl.SelectedItem == null)
                return null;

            // Returns whatever InsertItem or Fill stored: a string from Fill, possibly a boxed int
            // from the int InsertItem.
            return ((ListItems)cmbControl.SelectedItem).Value;
        }

        /// <summary>
        /// int.MinValue marks no selection, so it cannot be told apart from a real value of
        /// int.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SelectedItemValue(this ComboBox cmbControl, int iDummy)
        {
            if (cmbControl.Items.Count == 0)
                return int.MinValue;
            if (cmbControl.SelectedItem == null)
                return int.MinValue;

            return ((ListItems)cmbControl.SelectedItem).Value.ToInt32();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelectedItemValue(this ComboBox cmbControl)
        {
            if (cmbControl.Items.Count == 0)
                return string.Empty;
            if (cmbControl.SelectedItem == null)
                return string.Empty;

            // An int value stored by InsertItem comes back as its decimal text, for example 5 as
            // "5".
            return ((ListItems)cmbControl.SelectedItem).Value.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelectedItemText(this ComboBox cmbControl)
        {
            if (cmbControl.Items.Count == 0)
                return "";
            if (cmbControl.SelectedItem == null)
                return "";

            // Text built by Fill ends with a space, so comparisons against it usually need Trim.
            return ((ListItems)cmbControl.SelectedItem).Text;
        }

        /// <summary>
        /// Fill clears the list whenever rows are found, so a placeholder inserted before Fill is
        /// lost; insert it afterwards. Items.Insert throws if iIndex is outside 0 to Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertItem(this ComboBox cmbControl, int iIndex, string strText, string strValue)
        {
            ListItems objItem = new ListItems();
            objItem.Text = strText;
            objItem.Value = strValue;
            cmbControl.Items.Insert(iIndex, objItem);
        }

        /// <summary>
        /// The value is stored as a boxed int, so the object IndexOf matches it for 5 but not for
        /// "5", while the string IndexOf matches "5" through ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertItem(this ComboBox cmbControl, int iIndex, string strText, int nValue)
        {
            ListItems objItem = new ListItems();
            objItem.Text = strText;
            objItem.Value = nValue;
            cmbControl.Items.Insert(iIndex, objItem);
        }

        /// <summary>
        /// The value is stored as given, including null; the string lookups call ToString on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertItem(this ComboBox cmbControl, int iIndex, string strText, object objValue)
        {
            ListItems objItem = new ListItems();
            objItem.Text = strText;
            objItem.Value = objValue;
            cmbControl.Items.Insert(iIndex, objItem);
        }

        /// <summary>
        /// Besides returning the index, this selects the match, and clears the selection when
        /// nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(this ComboBox cmbControl, string strValue)
        {
            // An empty list returns -1 without changing SelectedIndex.
            if (cmbControl.Items.Count == 0)
                return -1;

            // The comparison is ordinal and case-sensitive, and the first match wins when values
            // repeat.
            for (int i = 0; i < cmbControl.Items.Count; i++)
                if (((ListItems)cmbControl.Items[i]).Value.ToString() == strValue)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged when the index changes, so
                    // handlers run during the lookup.
                    cmbControl.SelectedIndex = i;
                    return i;
                }
            // A miss clears the selection, so a search for an absent value leaves nothing
            // selected.
            cmbControl.SelectedIndex = -1;
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(this ComboBox cmbControl, int iValue)
        {
            if (cmbControl.Items.Count == 0)
                return -1;

            for (int i = 0; i < cmbControl.Items.Count; i++)
                if (((ListItems)cmbControl.Items[i]).Value.ToInt32() == iValue)
                {
                    cmbControl.SelectedIndex = i;
                    return i;
                }
            cmbControl.SelectedIndex = -1;
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(this ComboBox cmbControl, object objValue)
        {
            if (cmbControl.Items.Count == 0)
                return -1;

            // Values are compared with Equals, so a boxed int or a separately built string with
            // equal content matches.
            for (int i = 0; i < cmbControl.Items.Count; i++)
                if (Equals(objValue, ((ListItems)cmbControl.Items[i]).Value))
                {
                    // Passing null matches the first item whose Value is null, since the static
                    // Equals treats two nulls as equal.
                    cmbControl.SelectedIndex = i;
                    return i;
                }
            cmbControl.SelectedIndex = -1;
            return -1;
        }

        /// <summary>
        /// Behaves the same as the string IndexOf: ordinal match, first hit selected, selection
        /// cleared on a miss.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Value(this ComboBox cmbControl, string strValue)
        {
            if (cmbControl.Items.Count == 0)
                return -1;

            for (int i = 0; i < cmbControl.Items.Count; i++)
                if (((ListItems)cmbControl.Items[i]).Value.ToString() == strValue)
                {
                    cmbControl.SelectedIndex = i;
                    return i;
                }
            cmbControl.SelectedIndex = -1;
            return -1;
        }

        /// <summary>
        /// Unlike the int IndexOf, a value that cannot convert is treated as 0, so searching for 0
        /// can select an item whose value is not numeric.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Value(this ComboBox cmbControl, int iValue)
        {
            if (cmbControl.Items.Count == 0)
                return -1;
            int iItemValue = 0;
            for (int i = 0; i < cmbControl.Items.Count; i++)
            {
                try
                {
                    // The cast sits inside the try, so a non-ListItems entry is also treated as 0
                    // here rather than throwing. Fill's string values are parsed, for example "12"
                    // gives 12, while "" or an out-of-range number such as "99999999999" throws
                    // and becomes 0.
                    iItemValue = Convert.ToInt32(((ListItems)cmbControl.Items[i]).Value);
                }
                catch
                {
                    iItemValue = 0;
                }
                if (iItemValue == iValue)
                {
                    cmbControl.SelectedIndex = i;
                    return i;
                }
            }
            cmbControl.SelectedIndex = -1;
            return -1;
        }

        #endregion ComboBox Controls

        #region CheckedListBox Controls

        /// <summary>
        /// Builds the same SQL and keeps the same clearing and failure rules as the combo box fill;
        /// rows are added unchecked, and Clear also drops any existing check states.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Fill(this CheckedListBox clbControl, string strTableName, string strConnectionString, string strTextFieldName, string strValueFieldName,
            string strFilterClause = "", string strSortFieldName = "", FieldSortType fstFieldName = FieldSortType.Ascending)
        {
            string strSortType = fstFieldName == FieldSortType.Ascending ? " ASC" : " DESC";

            OleDbCommand cmd = new OleDbCommand("SELECT " + (string.IsNullOrEmpty(strValueFieldName) ? "" : strValueFieldName + " , ") + strTextFieldName.Replace(" ", " , ") +
                " FROM " + strTableName +
                (string.IsNullOrEmpty(strFilterClause) ? "" : " WHERE " + strFilterClause) +
                (string.IsNullOrEmpty(strSortFieldName) ? "" : " ORDER BY " + strSortFieldName + strSortType + " , " + strTextFieldName.Replace(" ", " , ")), new OleDbConnection(strConnectionString));

            try
            {
                cmd.Connection.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows == false)
                {
                    cmd.Connection.Close();
                    dr.Close();
                    return false;
                }
                // Cleared only after rows are known to exist, as in the combo box fill.
                clbControl.Items.Clear();

                // Unlike the combo box fill, digits are left unconverted.
                string[] arrFieldName = strTextFieldName.Split(new string[] { " " }, 100, StringSplitOptions.None);
                string strTemp = "";

                while (dr.Read())
                {
                    strTemp = "";
                    ListItems objItem = new ListItems();
                    for (int i = 0; i < arrFieldName.Length; i++)
                        strTemp += dr[arrFieldName[i]].ToString() + " ";

                    objItem.Text = strTemp;

                    if (!string.IsNullOrEmpty(strValueFieldName))
                        objItem.Value = dr[strValueFieldName].ToString();
                    else
                        objItem.Value = "";

                    // Added items are unchecked.
                    clbControl.Items.Add(objItem);
                }
            }
            catch
            {
                // Items added before the failure remain, since the list was already cleared.
                return false;
            }
            finally
            {
                cmd.Connection.Close();
            }
            return true;
        }

        #endregion CheckedListBox Controls

        #region ListBox Controls

        /// <summary>
        /// strSortClause is used verbatim after ORDER BY.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Fill(this ListBox lbControl, string strTableName, string strConnectionString, string strTextFieldName, string strValueFieldName,
            string strFilterClause = "", string strSortClause = "")
        {
            // With text "Name Family", value "ID" and sort clause "Name DESC", the text is "SELECT
            // ID , Name , Family FROM Persons ORDER BY Name DESC".
            OleDbCommand cmd = new OleDbCommand("SELECT " + (string.IsNullOrEmpty(strValueFieldName) ? "" : strValueFieldName + " , ") + strTextFieldName.Replace(" ", " , ") +
                    " FROM " + strTableName + (string.IsNullOrEmpty(strFilterClause) ? "" : " WHERE " + strFilterClause) + (string.IsNullOrEmpty(strSortClause) ? "" : " ORDER BY " + strSortClause)
                    , new OleDbConnection(strConnectionString));
            try
            {
                // Here the list is cleared before the query runs, so an empty result or an error
                // leaves it empty, unlike the combo box version.
                lbControl.Items.Clear();
                cmd.Connection.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows == false)
                {
                    cmd.Connection.Close();
                    dr.Close();
                    return false;
                }

                // Same single-space rule and 100-name limit as the combo box fill.
                string[] arrFieldName = strTextFieldName.Split(new string[] { " " }, 100, StringSplitOptions.None);
                string strTemp = "";
                while (dr.Read())
                {
                    strTemp = "";
                    ListItems objItem = new ListItems();
                    for (int i = 0; i < arrFieldName.Length; i++)
                        strTemp += dr[arrFieldName[i]].ToString() + " ";
                    // Leading spaces pad the display text.
                    objItem.Text = "  " + strTemp;

                    if (!string.IsNullOrEmpty(strValueFieldName))
                        objItem.Value = dr[strValueFieldName].ToString();
                    else
                        objItem.Value = "";

                    // Each stored Value is the raw column text; the two-space padding goes only
                    // into Text.
                    lbControl.Items.Add(objItem);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                cmd.Connection.Close();
            }
            return true;
        }

        /// <summary>
        /// Turns the sort field and direction into the clause that the other ListBox Fill expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Fill(this ListBox lbControl, string strTableName, string strConnectionString, string strTextFieldName, string strValueFieldName,
            string strFilterClause = "", string strSortFieldName = "", FieldSortType fstFieldName = FieldSortType.Ascending)
        {
            string strSortType = fstFieldName == FieldSortType.Ascending ? " ASC" : " DESC";
            // For sort "Family" descending and text "Name Family", the clause is "Family DESC ,
            // Name , Family".
            string strSortClause = string.IsNullOrEmpty(strSortFieldName) ? "" : strSortFieldName + strSortType + " , " + strTextFieldName.Replace(" ", " , ");

            // The seventh argument is a string, so this calls the clause overload and does not
            // recurse.
            return Fill(lbControl, strTableName, strConnectionString, strTextFieldName, strValueFieldName, strFilterClause, strSortClause);
        }

        /// <summary>
        /// In a multi-select list, SelectedItem is the first selected entry, so only that value is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelectedItemValue(this ListBox lbControl)
        {
            if (lbControl.Items.Count == 0)
                return "";
            if (lbControl.SelectedItem == null)
                return "";
            // Fill values come back unchanged as strings, without the padding added to Text.
            return ((ListItems)lbControl.SelectedItem).Value.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Value(this ListBox lbControl, string strValue)
        {
            if (lbControl.Items.Count == 0)
                return -1;

            for (int i = 0; i < lbControl.Items.Count; i++)
                if (((ListItems)lbControl.Items[i]).Value.ToString() == strValue)
                {
                    lbControl.SelectedIndex = i;
                    return i;
                }
            lbControl.SelectedIndex = -1;
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Value(this ListBox lbControl, int iValue)
        {
            // Same conversion rule as the combo box Value(int): entries that cannot convert,
            // including non-ListItems entries, count as 0.
            if (lbControl.Items.Count == 0)
                return -1;
            int iItemValue = 0;
            for (int i = 0; i < lbControl.Items.Count; i++)
            {
                try
                {
                    iItemValue = Convert.ToInt32(((ListItems)lbControl.Items[i]).Value);
                }
                catch
                {
                    iItemValue = 0;
                }
                if (iItemValue == iValue)
                {
                    // SetSelected adds to the selection in multi-select list boxes instead of
                    // replacing it.
                    lbControl.SetSelected(i, true);
                    return i;
                }
            }
            // Setting SelectedIndex to -1 clears every selection, including earlier SetSelected
            // picks.
            lbControl.SelectedIndex = -1;
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelectedItemText(this ListBox lbControl)
        {
            if (lbControl.Items.Count == 0)
                return "";
            if (lbControl.SelectedItem == null)
                return "";
            // Text from Fill carries two leading spaces and one trailing space, for example "  A B
            // " for a two-column row.
            return ((ListItems)lbControl.SelectedItem).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object SelectedItemValue(this ListBox lbControl, object objDummy)
        {
            if (lbControl.Items.Count == 0)
                return null;
            if (lbControl.SelectedItem == null)
                return null;
            // Returns the stored object, so Fill entries yield strings and the int InsertItem
            // yields a boxed int.
            return ((ListItems)lbControl.SelectedItem).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SelectedItemValue(this ListBox lbControl, int iDummy)
        {
            if (lbControl.Items.Count == 0)
                return int.MinValue;
            if (lbControl.SelectedItem == null)
                return int.MinValue;
            // int.MinValue marks an empty list or no selection, as in the combo box version.
            return ((ListItems)lbControl.SelectedItem).Value.ToInt32();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertItem(this ListBox lbControl, int iIndex, string strText, string strValue)
        {
            ListItems objItem = new ListItems();
            objItem.Text = strText;
            objItem.Value = strValue;
            // Fill clears the list before querying, so items inserted before Fill are always lost.
            lbControl.Items.Insert(iIndex, objItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertItem(this ListBox lbControl, int iIndex, string strText, int nValue)
        {
            ListItems objItem = new ListItems();
            objItem.Text = strText;
            objItem.Value = nValue;
            lbControl.Items.Insert(iIndex, objItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertItem(this ListBox lbControl, int iIndex, string strText, object objValue)
        {
            ListItems objItem = new ListItems();
            objItem.Text = strText;
            objItem.Value = objValue;
            lbControl.Items.Insert(iIndex, objItem);
        }

        #endregion ListBox Controls

        #region System Functions

        /// <summary>
        /// WMI Win32Shutdown with flag 1 shuts down and flag 6 is a forced reboot; privileges must
        /// be enabled before the method is invoked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShutdownComputer()
        {
            // Binds to the Win32_OperatingSystem class on the local default namespace.
            ManagementClass objMC = new ManagementClass("Win32_OperatingSystem");
            // Loads the class definition so its method parameters can be read below.
            objMC.Get();
            // Set before GetInstances so the instance calls run with privileges enabled.
            objMC.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject objMBOParams = objMC.GetMethodParameters("Win32Shutdown");
            // WMI converts these string values to the method's integer parameters.
            objMBOParams["Flags"] = "1";
            objMBOParams["Reserved"] = "0";
            // Invokes the method on each returned instance; the result object is discarded, so a
            // failure code from WMI is not reported, while exceptions from the management calls
            // reach the caller.
            foreach (ManagementObject objManagementObject in objMC.GetInstances())
                objManagementObject.InvokeMethod("Win32Shutdown", objMBOParams, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestartComputer()
        {
            ManagementClass objMC = new ManagementClass("Win32_OperatingSystem");
            objMC.Get();
            objMC.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject objMBOParams = objMC.GetMethodParameters("Win32Shutdown");
            objMBOParams["Flags"] = "6";
            objMBOParams["Reserved"] = "0";
            foreach (ManagementObject objManagementObject in objMC.GetInstances())
                objManagementObject.InvokeMethod("Win32Shutdown", objMBOParams, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeInputLanguage(InputLanguage InputLang)
        {
            // The call is ignored if the language is not installed.
            if (InputLanguage.InstalledInputLanguages.IndexOf(InputLang) == -1) return;
            // Setting the current input language changes the keyboard layout for the calling
            // thread.
            InputLanguage.CurrentInputLanguage = InputLang;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeInputLanguage(int LangID)
        {
            // An unknown culture identifier throws from the CultureInfo constructor; a known
            // culture with no installed input language gives null from FromCulture, which the
            // overload then ignores because its IndexOf check returns -1.
            InputLanguage InputLang = InputLanguage.FromCulture(new System.Globalization.CultureInfo(LangID));
            WinApps.ChangeInputLanguage(InputLang);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeInputLanguageToPersian()
        {
            // Culture identifier 1065 is Persian (fa-IR).
            InputLanguage InputLang = InputLanguage.FromCulture(new System.Globalization.CultureInfo(1065));
            WinApps.ChangeInputLanguage(InputLang);
        }

        #endregion System Functions

        #region Ftp Controls

        /// <summary>
        /// The text is sent as UTF-8; ContentLength is its byte count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FtpUploadString(string text, string to_uri, string user_name, string password)
        {
            // The cast throws InvalidCastException unless the URI uses the ftp scheme, since
            // WebRequest.Create picks the request type from the scheme.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(to_uri);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(user_name, password);
            var textBytes = Encoding.UTF8.GetBytes(text);
            request.ContentLength = textBytes.Length;
            // GetRequestStream connects and logs in with the credentials, so network and login
            // errors are thrown here.
            using (Stream request_stream = request.GetRequestStream())
            {
                // ContentLength counts bytes rather than characters; "aب" is two characters but
                // three UTF-8 bytes, so it is sent with length 3.
                request_stream.Write(textBytes, 0, textBytes.Length);
                request_stream.Close();
            }
        }

        #endregion Ftp Controls
    }
}
