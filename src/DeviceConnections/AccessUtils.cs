using System;
using System.Data;

namespace AccessUtils
{
    public static class AccessUtils
    {
        // One column for each user field that a device's SetCompleteUserInfo takes.
        public static DataTable GenerateUserInformationTable()
        {
            // The table has these typed columns and no rows; callers add the rows. A value set on
            // a typed column is converted to the column type or rejected. Templates and
            // FaceTemplates hold raw bytes.
            DataTable table = new DataTable("UserInformation");
            table.Columns.Add("EnrollNumber", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Password", typeof(int));
            table.Columns.Add("Enabled", typeof(bool));
            table.Columns.Add("Privilege", typeof(int));
            table.Columns.Add("RFIDCardnumber", typeof(string));
            table.Columns.Add("NumberOfFingers", typeof(int));
            table.Columns.Add("Templates", typeof(byte[]));
            table.Columns.Add("CardCustomID", typeof(int));
            table.Columns.Add("ScheduleGroup", typeof(int));
            table.Columns.Add("FaceTemplates", typeof(byte[]));
            return table;
        }
    }
}
