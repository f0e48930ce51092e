/*
 * Reads user email data through stored procedures. It supports a single email lookup by game
 * account, an email list by ID, and a five-field search. Each method fills a fresh parameter array
 * and calls SqlHelper.RunProcedure. It returns either the DataSet or, for the account lookup, one
 * string taken from its "test" table. No state is shared between calls.
 */
using System.Data.SqlClient;
using System.Data;
using DataBase;

namespace Biz
{
    public class UserInfoEntity
    { 
        public string GetEmailByGameAccount(string gameAccount)
        {
            SqlParameter[] param =
            {
                new SqlParameter("@GameAccount", SqlDbType.VarChar)
            };
            param[0].Value = gameAccount;
            DataSet ds = SqlHelper.RunProcedure("prc_GetEmailByGameAccount", param, "test");
            // When several rows match, only the first is used. Zero rows is reported by throwing
            // an exception rather than by returning null or an empty string.
            if (ds.Tables["test"].Rows.Count > 0)
            {
                // If the UserEmail column holds DBNull, ToString yields an empty string rather
                // than throwing.
                return ds.Tables["test"].Rows[0]["UserEmail"].ToString();
            }
            else {
                throw new System.Exception("游戏账号不存在！");
            }
        }
        public DataSet GetEmailListById(int id) {
            SqlParameter[] param =
            {
                new SqlParameter("@ID", SqlDbType.Int)
            };
            param[0].Value = id;
            DataSet ds = SqlHelper.RunProcedure("prc_GetEmailListById", param, "test");
            return ds;
        }
        /// <summary>
        /// The method passes all five filters, including the times and the rank, as VarChar
        /// strings. It does no parsing or checking of them, so their format is up to the caller and
        /// prc_Search.
        /// </summary>
        public DataSet GetEmailOrAccountList(string gameAccount,string registerTime,string offTime,string onTime,string userRank) 
        {
            SqlParameter[] param =
            {
                new SqlParameter("@GameAccount", SqlDbType.VarChar),
                new SqlParameter("@RegisterTime", SqlDbType.VarChar),
                new SqlParameter("@OffLineTime", SqlDbType.VarChar),
                new SqlParameter("@OnLineTime", SqlDbType.VarChar),
                new SqlParameter("@UserRank", SqlDbType.VarChar)
                
            };
            param[0].Value = gameAccount;
            param[1].Value = registerTime;
            param[2].Value = offTime;
            param[3].Value = onTime;
            param[4].Value = userRank;
            DataSet ds = SqlHelper.RunProcedure("prc_Search", param,"test");
            return ds;
        }
    }
}
