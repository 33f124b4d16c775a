/*
 * Reads TLimit, alone or joined to TUser, through the DbHelperSQL each method is given; the class
 * keeps no state. GetUserWeb counts the matching rows, then loads one page of them as Limit
 * objects. The three checks each run one query and answer from whether rows came back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AndroidSevice.Model;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    public class DalLimit
    {
        public List<Limit> GetUserWeb(DbHelperSQL stock, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order)
        {

            // sqlWhere follows the always-true '1'='1', so it must be empty or start with AND.
            // Both queries use it, which keeps recordCount in step with the pages.
            string sql = string.Format(@"SELECT Count(*) FROM TLimit where '1'='1' {0}", sqlWhere);
            DataTable dt = stock.Query(sql).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());

            // order must be a full ORDER BY clause. pIndex counts from 1, so pageSize 10 and
            // pIndex 3 keep RowNumber 21 to 30.
            sql = string.Format(@"WITH PageData AS(
                                 SELECT * ,ROW_NUMBER() OVER({3}) as RowNumber FROM TLimit
                                 WHERE '1'='1' {2}
                                 )
                                 SELECT * FROM PageData WHERE RowNumber > {1} and RowNumber <= {1} + {0}", pageSize, pageSize * (pIndex - 1), sqlWhere, order);
            dt = stock.Query(sql).Tables[0];

            List<Limit> mlist = new List<Limit>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                Limit limit = new Limit();
                // A null Num turns into an empty string and int.Parse throws. Null text columns
                // simply become empty strings.
                limit.Num = int.Parse(dt.Rows[i]["Num"].ToString());
                limit.TypeID_ = dt.Rows[i]["TypeID_"].ToString();
                limit.Sort = dt.Rows[i]["Sort"].ToString();
                limit.SortName = dt.Rows[i]["SortName"].ToString();
                limit.LimitType = dt.Rows[i]["LimitType"].ToString();
                limit.LimitValue = dt.Rows[i]["LimitValue"].ToString();
                limit.LimitName = dt.Rows[i]["LimitName"].ToString();
                limit.Deleted = dt.Rows[i]["Deleted"].ToString();
                limit.Comment = dt.Rows[i]["Comment"].ToString();
                mlist.Add(limit);



            }
            return mlist;
        }
        public bool isLimit(DbHelperSQL stock, string loginid, string limittype)

        {
            // A null or empty login id passes without a query.
            if (string.IsNullOrEmpty(loginid)) return true;

            // Quotes are doubled so the values stay inside the literals. Any non-deleted limit of
            // this type for the user's TypeID_ grants the check.
            string sql = @"SELECT TL.LimitType,TU.Id_,TU.FullName
  FROM [dbo].[TLimit] as TL inner join TUser AS TU on TL.TypeID_=TU.TypeID_
  WHERE TU.Id_='"+loginid.Replace("'", "''")+"' and TL.LimitType='"+(limittype ?? "").Replace("'", "''")+"' and TL.Deleted='0'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt != null && dt.Rows.Count != 0) return true;
           else return false;
        
        
        }
          public bool isHighModle(DbHelperSQL stock, string limittype)

        {
        
            string sql = @"SELECT * from TLimit where LimitType='"+(limittype ?? "").Replace("'", "''")+"' and deleted='0'";
            DataTable dt = stock.Query(sql).Tables[0];
            // Only the first returned row's TypeID_ decides; no rows give false.
            if (dt != null && dt.Rows.Count != 0)
                if(dt.Rows[0]["TypeID_"].ToString() == "公司总部")
            return true;
            else 
                return false;
           else return false;
        
        
        }
          public bool IsOfficeSet(DbHelperSQL stock)

          {

              string sql = @"select * from TUser where FullName='信息化办公室'";
              DataTable dt = stock.Query(sql).Tables[0];
              if (dt != null && dt.Rows.Count != 0) return true;
              else return false;


          }
    }
}
