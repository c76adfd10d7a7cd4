using System;
using System.Collections.Generic;
using System.Data.SQLite;
using GARVENEX.CommonObject;

namespace Carrier.Base.Model
{
    /// <summary>
    /// 常旅客的生成与保存（本地库表 tcustinfo）
    /// </summary>
    public static class CustInfoBLL
    {
        public static CustInfo CreateCustInfoFromPassenger(Passenger passenger, string carrier, string airType, string orderNo, decimal orderPrice)
        {
            if (passenger == null)
            {
                return null;
            }
            return new CustInfo
            {
                CustName = passenger.FamilyName + passenger.GivenName,
                CertType = passenger.CertificateType.ToString(),
                CertNo = passenger.CertificateNo,
                Mobile = passenger.Mobile,
                Email = passenger.Email,
                Carrier = carrier,
                AirType = airType,
                OrderNo = orderNo,
                OrderPrice = orderPrice,
                CreateTime = DateTime.Now
            };
        }

        public static CustInfo CreateCustInfoFromContactInfo(ContactInfo contact, string carrier, string airType, string orderNo, decimal orderPrice)
        {
            if (contact == null)
            {
                return null;
            }
            return new CustInfo
            {
                CustName = contact.FamilyName,
                CertType = "",
                CertNo = "",
                Mobile = contact.Mobile,
                Email = contact.Email,
                Carrier = carrier,
                AirType = airType,
                OrderNo = orderNo,
                OrderPrice = orderPrice,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// 保存常旅客，同名同证件同手机的记录以最新一次为准
        /// </summary>
        public static void SaveCust(List<CustInfo> custs)
        {
            SQLiteConnectionStringBuilder cs = new SQLiteConnectionStringBuilder();
            cs.DataSource = AppDomain.CurrentDomain.BaseDirectory + global::DalbeRix.Config.dbHost.TrimStart(new char[] { '.', '\\' });
            cs.Password = "<sqlite-db-password>";
            using (SQLiteConnection conn = new SQLiteConnection(cs.ToString()))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS tcustinfo(custname varchar(50), certtype varchar(30), certno varchar(30), mobile varchar(20), email varchar(50), carrier varchar(20), airtype varchar(50), orderno varchar(30), orderprice decimal, createtime datetime);"
                    + "CREATE UNIQUE INDEX IF NOT EXISTS ixcustinfo ON tcustinfo(custname, certno, mobile)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
                foreach (CustInfo c in custs)
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("REPLACE INTO tcustinfo(custname,certtype,certno,mobile,email,carrier,airtype,orderno,orderprice,createtime) VALUES (@custname,@certtype,@certno,@mobile,@email,@carrier,@airtype,@orderno,@orderprice,@createtime)", conn))
                    {
                        cmd.Parameters.AddWithValue("@custname", c.CustName);
                        cmd.Parameters.AddWithValue("@certtype", c.CertType ?? "");
                        cmd.Parameters.AddWithValue("@certno", c.CertNo ?? "");
                        cmd.Parameters.AddWithValue("@mobile", c.Mobile ?? "");
                        cmd.Parameters.AddWithValue("@email", c.Email ?? "");
                        cmd.Parameters.AddWithValue("@carrier", c.Carrier);
                        cmd.Parameters.AddWithValue("@airtype", c.AirType);
                        cmd.Parameters.AddWithValue("@orderno", c.OrderNo);
                        cmd.Parameters.AddWithValue("@orderprice", c.OrderPrice);
                        cmd.Parameters.AddWithValue("@createtime", c.CreateTime);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
