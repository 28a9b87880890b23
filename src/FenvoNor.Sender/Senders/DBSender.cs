using System;
using System.Data.SqlClient;
using FenvoNor.Objects.Log;

namespace FenvoNor.Sender.Senders
{
    public class DBSender : Interfaces.ISender
    {
        private string connectionString;
        private string procedureName;
        private ILog logInstance;

        public DBSender(string connectionString, string procedureName)
        {
            this.connectionString = connectionString;
            this.procedureName = procedureName;

            logInstance = Log.GetInstance;
        }

        public bool SendData(string data, string path, int order = 0, int count = 0)
        {
            var result = true;
            try
            {
                using (var sqlConn = new SqlConnection(connectionString))
                {
                    var cmd = new SqlCommand(procedureName, sqlConn) { CommandType = System.Data.CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@data", data);
                    cmd.Parameters.AddWithValue("@ipAddress", path);

                    sqlConn.Open();
                    cmd.ExecuteNonQuery();

                    logInstance.Information(String.Format("Packet {0} has been saved into the database.", path));
                }
            }
            catch (Exception ex)
            {
                logInstance.Error(String.Format("Error while saving packet {0} into the database: {1}", path, ex));
                result = false;
            }
            return result;
        }
    }
}
