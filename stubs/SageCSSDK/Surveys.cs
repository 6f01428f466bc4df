// Stand-in for the connected-services library: the surveys it keeps and sends to the vendor's web
// service (only the members the project calls).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DataUtil.DataUtils;
using SageCSSDK.Kernal.DataFunc;

namespace SageCSSDK.Kernal.Suverys
{
    public class Survey : DataSet
    {
        public class SurveyTable : DataTable
        {
            protected void Columns_(params object[] nameTypePairs)
            {
                Columns.Add("Id", typeof(long));
                Columns.Add("SurveyKey", typeof(string));
                for (int i = 0; i < nameTypePairs.Length; i += 2)
                    Columns.Add((string)nameTypePairs[i], (Type)nameTypePairs[i + 1]);
            }

            protected DataRow AddRow(params object[] values)
            {
                object[] all = new object[values.Length + 2];
                values.CopyTo(all, 2);
                return Rows.Add(all);
            }
        }

        public class ApplicationSurveyDataTable : SurveyTable
        {
            public ApplicationSurveyDataTable()
            {
                TableName = "ApplicationSurvey";
                Columns_("SerialNo", typeof(string), "Employees", typeof(int), "Companies", typeof(int), "UserName", typeof(string), "AppVersion", typeof(string), "Comment1", typeof(string), "Comment2", typeof(string));
            }

            public DataRow AddApplicationSurveyRow(string SerialNo, int Employees, int Companies, string UserName, string AppVersion, string Comment1, string Comment2)
            {
                return AddRow(SerialNo, Employees, Companies, UserName, AppVersion, Comment1, Comment2);
            }
        }

        public class SalarySurveyDataTable : SurveyTable
        {
            public SalarySurveyDataTable()
            {
                TableName = "SalarySurvey";
                Columns_("SerialNo", typeof(string), "JobTitle", typeof(string), "Salary", typeof(double));
            }
        }

        public class AppStatsDataTable : SurveyTable
        {
            public AppStatsDataTable()
            {
                TableName = "AppStats";
                Columns_("SerialNo", typeof(string), "StatName", typeof(string), "StatValue", typeof(string));
            }
        }

        public class CompaniesDataTable : SurveyTable
        {
            public CompaniesDataTable()
            {
                TableName = "Companies";
                Columns_("SurveyID", typeof(int), "CompanyID", typeof(string), "RegNo", typeof(string), "Employees", typeof(int), "CompanyType", typeof(int), "Sector", typeof(int),
                    "Active", typeof(int), "PeriodStart", typeof(DateTime), "PeriodEnd", typeof(DateTime), "TaxYearStart", typeof(DateTime), "TaxYearEnd", typeof(DateTime),
                    "Comment1", typeof(string), "Comment2", typeof(string));
            }

            public DataRow AddCompaniesRow(int SurveyID, string CompanyID, string RegNo, int Employees, int CompanyType, int Sector, int Active,
                DateTime PeriodStart, DateTime PeriodEnd, DateTime TaxYearStart, DateTime TaxYearEnd, string Comment1, string Comment2)
            {
                return AddRow(SurveyID, CompanyID, RegNo, Employees, CompanyType, Sector, Active, PeriodStart, PeriodEnd, TaxYearStart, TaxYearEnd, Comment1, Comment2);
            }
        }

        public Survey()
        {
            DataSetName = "Survey";
            Tables.Add(new ApplicationSurveyDataTable());
            Tables.Add(new SalarySurveyDataTable());
            Tables.Add(new AppStatsDataTable());
            Tables.Add(new CompaniesDataTable());
        }

        public override DataSet Clone()
        {
            Survey copy = new Survey();
            return copy;
        }

        public ApplicationSurveyDataTable ApplicationSurvey { get { return (ApplicationSurveyDataTable)Tables["ApplicationSurvey"]; } }
        public SalarySurveyDataTable SalarySurvey { get { return (SalarySurveyDataTable)Tables["SalarySurvey"]; } }
        public AppStatsDataTable AppStats { get { return (AppStatsDataTable)Tables["AppStats"]; } }
        public CompaniesDataTable Companies { get { return (CompaniesDataTable)Tables["Companies"]; } }
    }

    public class SurveyComm
    {
        /// <summary>Every stored survey row.</summary>
        public Survey GetSurveys()
        {
            Survey surveys = new Survey();
            foreach (DataTable table in surveys.Tables)
                foreach (DataRow row in SQLUtility.ExecuteCommandDA(EssDb.Connection(), "SELECT * FROM " + table.TableName + " ORDER BY Id", true).Rows)
                {
                    DataRow copy = table.NewRow();
                    foreach (DataColumn column in table.Columns)
                        copy[column.ColumnName] = row[column.ColumnName];
                    table.Rows.Add(copy);
                }
            return surveys;
        }

        /// <summary>Stores every row of the survey under its key.</summary>
        public void AddApplicationSurvey(string SurveyKey, Survey Surveys)
        {
            foreach (DataTable table in Surveys.Tables)
                foreach (DataRow row in table.Rows)
                {
                    List<string> names = new List<string>();
                    List<object> values = new List<object>();
                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.ColumnName == "Id") continue;
                        names.Add(column.ColumnName);
                        values.Add(column.ColumnName == "SurveyKey" ? SurveyKey : row[column]);
                    }
                    EssDb.Execute("INSERT INTO " + table.TableName + " (" + string.Join(",", names) + ") VALUES (@p" + string.Join(",@p", Indexes(names.Count)) + ")", values.ToArray());
                }
        }

        static string[] Indexes(int count)
        {
            string[] list = new string[count];
            for (int i = 0; i < count; i++) list[i] = i.ToString();
            return list;
        }

        public void SendApplicationSurvey(string ServerUrl, Survey Surveys) { Send(ServerUrl, "applicationsurvey", Surveys.ApplicationSurvey, Surveys.Companies); }
        public void SendSalarySurvey(string ServerUrl, Survey Surveys) { Send(ServerUrl, "salarysurvey", Surveys.SalarySurvey); }
        public void SendAppStats(string ServerUrl, Survey Surveys) { Send(ServerUrl, "appstats", Surveys.AppStats); }

        /// <summary>Posts the tables as XML; what the server took is removed from the store.</summary>
        void Send(string ServerUrl, string RequestType, params DataTable[] tables)
        {
            DataSet post = new DataSet("Survey");
            foreach (DataTable table in tables) post.Tables.Add(table.Copy());
            using (System.Net.WebClient client = Communication.CreateNewWebClient())
            {
                client.Headers.Add("reqtype", RequestType);
                client.UploadString(ServerUrl, "POST", post.GetXml());
            }
            foreach (DataTable table in tables) Delete(table);
        }

        public void DeleteApplicationSurveys(DataTable Rows) { Delete(Rows); }
        public void DeleteSalarySurveys(DataTable Rows) { Delete(Rows); }
        public void DeleteAppStats(DataTable Rows) { Delete(Rows); }

        void Delete(DataTable table)
        {
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted && row["Id"] != DBNull.Value)
                    EssDb.Execute("DELETE FROM " + table.TableName + " WHERE Id = @p0", row["Id"]);
        }
    }
}
