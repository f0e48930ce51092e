/*
 * Wraps stored procedures for temporary email records. It can read the current maximum ID, save a
 * record under that ID, fetch one record or all records as a DataSet, and delete a draft by ID.
 * Each method builds its own SqlParameter array and passes it to SqlHelper.RunProcedure along with
 * a procedure name, and no state is kept between calls. Save depends on GetMaxId, which it calls
 * to fill @ID.
 */
using System.Data.SqlClient;
using System.Data;
using DataBase;

namespace Biz
{
    public class TempEmailEntity
    {
        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxId()
        {
            // The array is empty because the procedure is called with no inputs.
            SqlParameter[] param = {};
            int retval;
            // The method returns what RunProcedure returns, not the out value retval, which is
            // discarded.
            int ret = SqlHelper.RunProcedure("prc_TempEmail_GetMaxId", param, out retval);
            return ret;
        }

        public void Save(string sendto,int emailtype,string sub,string body, string att)
        {
            int ret;
            SqlParameter[] param = 
            {
                new SqlParameter("@ID", SqlDbType.Int),
                new SqlParameter("@SendTo", SqlDbType.VarChar),
                new SqlParameter("@EmailType", SqlDbType.Int),
                new SqlParameter("@Subject", SqlDbType.VarChar),
                new SqlParameter("@Body", SqlDbType.Text),
                new SqlParameter("@Attachment", SqlDbType.VarChar)
                
            };
            // @ID is filled with whatever GetMaxId reports at the moment Save runs.
            param[0].Value = GetMaxId();
            param[1].Value = sendto;
            param[2].Value = emailtype;
            param[3].Value = sub;
            param[4].Value = body;
            param[5].Value = att;
            // The out value ret is never read, so the caller gets no result from Save.
            SqlHelper.RunProcedure("prc_Save",param,out ret);
           
        }

        public DataSet GetTempEmailById(int id)
        {
            SqlParameter[] param =
            {
                new SqlParameter("@ID", SqlDbType.Int)
            };
            param[0].Value = id;
            // The table is requested under the name "test", which is the name callers must use to
            // index ds.Tables.
            DataSet ds = SqlHelper.RunProcedure("prc_GetTempEmailById", param, "test");
            return ds;
        }

        public DataSet GetTempEmail()
        {
            SqlParameter[] param = { };
            DataSet ds = SqlHelper.RunProcedure("prc_GetTempEmail",param,"test");
            return ds;
        }
        public void DeleteDraft(int id) {
            int ret;
            SqlParameter[] param = {
                new SqlParameter("@ID", SqlDbType.Int),
            };
            param[0].Value = id;
            // As in Save, the out value is ignored and nothing is returned.
            SqlHelper.RunProcedure("prc_DeleteDraft", param, out ret);
        }
    }
}
