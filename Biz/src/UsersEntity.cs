/*
 * Handles user accounts through stored procedures. It checks a name and password, checks whether a
 * name exists, and registers a new user under an ID taken from GetMaxId. The two checks turn
 * RunProcedure's return value into a bool. Register calls GetMaxId and then prc_Register. No state
 * is kept between calls.
 */
using System.Data.SqlClient;
using System.Data;
using DataBase;

namespace Biz
{
    public class UsersEntity
    {
        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxId()
        {
            SqlParameter[] param =
            {
            };
            int retval;
            // The method returns RunProcedure's return value, and the out value retval is
            // discarded.
            int ret = SqlHelper.RunProcedure("prc_Users_GetMaxId", param, out retval);
            return ret;
        }

        /// <summary>
        /// 判断是否能够登录
        /// </summary>
        public bool IsLogin(string name, string pwd)
        {
            int ret;
            SqlParameter[] param = 
            {
                new SqlParameter("@UserName", SqlDbType.VarChar),
                new SqlParameter("@UserPwd", SqlDbType.VarChar)
                
            };
            param[0].Value = name;
            param[1].Value = pwd;
            // Only a return value of exactly 1 means success. For example, 0 or 2 both give false.
            int ret1 = SqlHelper.RunProcedure("prc_IsLogin", param, out ret);
            return ret1 == 1 ? true : false;
        }

        public bool IsExist(string name)
        {
            int ret;
            SqlParameter[] param = 
            {
                new SqlParameter("@UserName", SqlDbType.VarChar),
               
                
            };
            param[0].Value = name;
            // The same rule applies here: only a return of 1 counts as the name existing.
            int ret1 = SqlHelper.RunProcedure("prc_IsExist", param, out ret);
            return ret1 == 1 ? true : false;
        }

        public void Register(string name, string pwd)
        {
            int ret;
            SqlParameter[] param = 
            {
                new SqlParameter("@ID", SqlDbType.Int),
                new SqlParameter("@UserName", SqlDbType.VarChar),
                new SqlParameter("@UserPwd", SqlDbType.VarChar)
                
            };
            // Register does not call IsExist, so callers that need unique names must check first.
            // The ID is whatever GetMaxId reports at call time.
            param[0].Value = GetMaxId();
            param[1].Value = name;
            param[2].Value = pwd;
            // The out value is ignored, so Register reports nothing back to the caller.
            SqlHelper.RunProcedure("prc_Register", param, out ret);
        }

       
    }
}
