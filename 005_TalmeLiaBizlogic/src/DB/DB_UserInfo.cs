/*
 * Reads and writes rows of the UserInfo table. It covers inserts, profile edits, password and
 * IfBid changes, login lookup, and duplicate checks for user names and phone numbers. The ADMIN
 * user type is handled separately: GetAllUsers with any other type, and GetUserByKey, exclude
 * ADMIN rows, while GetAdminUser and GetAllUsers with the ADMIN code return only those rows.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Common;
using Dapper.Contrib.Extensions;
using TalmeLia.Bizlogic.Model;

namespace TalmeLia.Bizlogic.DB
{
    public class DB_UserInfo : DB_Base
    {

        public void Insert(UserInfo t)
        {
            this.connection.Insert(t);
        }

        public void Update(UserInfo t)
        {
            // Only name, type and phone change here. Pwd is written only by UpdatePwd and IfBid
            // only by BidUser and UnBidUser, so a profile edit cannot overwrite them.
            string sql = @"update UserInfo 
                        set UserName=@UserName,UserType=@UserType,TelePhone=@TelePhone where UserGuid=@UserGuid";
            this.connection.Execute(sql, t);
        }

        public List<UserInfo> GetAllUsers() 
        {
            // An empty type falls into the non-admin branch of the overload, so this lists every
            // user except ADMIN ones.
            return GetAllUsers("");
        }
        /// <summary>
        /// 根据用户类型显示用户
        /// </summary>
        /// <param name="UserType"></param>
        /// <returns></returns>
        public List<UserInfo> GetAllUsers(string UserType)
        {
            string sql = "";
            // The ADMIN code returns only admins. Any other value, including null, returns all
            // non-admin users sorted by name.
            if (UserType==((int)USER_TYPE.ADMIN).ToString())
            {
                sql = "select * from UserInfo where UserType='" + ((int)USER_TYPE.ADMIN).ToString() + "'  order by UserName";
            }
            else
            {
                sql = "select * from UserInfo where UserType!='" + ((int)USER_TYPE.ADMIN).ToString() + "'  order by UserName";
            }
            
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql).ToList();
            return list;
        }

        public List<UserInfo> GetUserByCondition(string userID, string pwd, string userType)
        {
            // The login ID may match either the phone number or the user name, and password and
            // type must both match exactly. The list is empty on failure and can hold more than
            // one row when one user's name equals another user's phone.
            string sql = "select * from UserInfo where  (TelePhone=@UserID or UserName=@UserID) and Pwd=@Pwd and  UserType=@UserType";
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql, new { UserID = userID, Pwd = pwd, UserType = userType }).ToList();
            return list;
        }

        public List<UserInfo> GetUserByKey(string key) 
        {
            string sql = "select * from UserInfo where UserType!='" + ((int)USER_TYPE.ADMIN).ToString() + "' and (UserName like @Key or TelePhone like @Key) order by UserName ";
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql, new { Key = "%" + key + "%" }).ToList();
            return list;
        }
        public List<UserInfo> GetUserByGuid(string userGuid)
        {
            string sql = "select * from UserInfo where UserGuid=@UserGuid";
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql, new { UserGuid = userGuid }).ToList();
            return list;
        }

        public List<UserInfo> GetAdminUser()
        {
            string sql = "select * from UserInfo where UserType='" + ((int)USER_TYPE.ADMIN).ToString() + "'";
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql).ToList();
            return list;
        }

        public void UpdatePwd(string userGuid,string newPwd) 
        {
            this.connection.Execute(" UPDATE UserInfo SET Pwd=@NewPwd WHERE UserGuid=@UserGuid ", new { NewPwd = newPwd, UserGuid = userGuid });
        }

        /// <summary>
        /// Sets IfBid to 1, and UnBidUser sets it back to 0. Neither checks that the user exists,
        /// and an unknown GUID changes nothing.
        /// </summary>
        public void BidUser(string userGuid) {
            this.connection.Execute(" UPDATE UserInfo SET IfBid=1 WHERE UserGuid=@UserGuid ", new { UserGuid = userGuid });
        }

        public void UnBidUser(string userGuid) 
        {
            this.connection.Execute(" UPDATE UserInfo SET IfBid=0  WHERE UserGuid=@UserGuid ", new { UserGuid = userGuid });
        }


        public bool DugeIfExist(string editGuid, string userName)
        {
            string sql = "select * from UserInfo where UserName=@UserName ";
            // An empty editGuid stands for a new user, so any row with this name counts as a
            // duplicate. Otherwise the row being edited is excluded, so keeping one's own name is
            // not a duplicate. A null editGuid also adds the clause and is bound as "", which
            // excludes only rows with an empty GUID.
            if (editGuid != "")
            {
                sql = sql + " and UserGuid!=@EditGuid";
            }
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql, new { UserName = userName, EditGuid = editGuid ?? "" }).ToList();
            if (list.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DugeTelephone(string editGuid, string telePhone)
        {
            // Blank phone numbers and ADMIN rows never count as duplicates. The editGuid handling
            // is the same as in DugeIfExist.
            string sql = "select * from UserInfo where TelePhone!='' and  UserType!='" + ((int)USER_TYPE.ADMIN).ToString() + "' and  TelePhone=@TelePhone ";
            if (editGuid != "")
            {
                sql = sql + " and UserGuid!=@EditGuid";
            }
            List<UserInfo> list = this.connection.GetList<UserInfo>(sql, new { TelePhone = telePhone, EditGuid = editGuid ?? "" }).ToList();
            if (list.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
