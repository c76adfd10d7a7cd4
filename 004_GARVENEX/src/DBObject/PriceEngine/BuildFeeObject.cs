using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DalbeRix.Exception;
using DalbeRix;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject.PriceEngine
{
    /// <summary>
    /// One row of the aircraft build fee table, keyed by plane type.
    /// </summary>
    public class BuildFeeObject: FHDBObjectBase
    {
        private string _planeType;
        /// <summary>
        /// 机型
        /// </summary>
        public string PlaneType
        {
            get { return _planeType; }
            set { _planeType = value; if (this.RecordModify) this.ModifyProperties.Add("PlaneType"); }
        }
        private int _buildFee;
        /// <summary>
        /// 基建费
        /// </summary>
        public int BuildFee
        {
            get { return _buildFee; }
            set { _buildFee = value; if (this.RecordModify) this.ModifyProperties.Add("BuildFee"); }
        }
        /// <summary>
        /// Commits one row at a time and skips any row that throws, with no logging, so a partial
        /// insert is reported as success.
        /// </summary>
        public static void InsertIntoBuildfee(List<BuildFeeObject> bfObjects)
        {
            StringBuilder sb = new StringBuilder();
            foreach (BuildFeeObject bf in bfObjects)
            {
                try
                {
                    TELSANODbTableObject.CommitSql(bf.GetInsertSql(), 1, new BuildFeeObject().GetType().Name);
                }
                catch (DBException e)
                {
                    continue;
                }
                catch (Exception e)
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// Deletes row by row after a full select. A row that fails stops the loop, and rows
        /// already deleted stay deleted. SelectBuildFee turns a database error into an empty array,
        /// so a failed read here deletes nothing and throws nothing.
        /// </summary>
        public static void DeleteAllBuildFee()
        {
            try
            {
                BuildFeeObject[] bfObjects = SelectBuildFee();
                foreach (BuildFeeObject bfObject in bfObjects)
                {
                    bfObject.DeleteById();
                }
            }
            catch (DBException e)
            {
                throw new PriceDBException(e.Message);
            }
            catch (Exception e)
            {
                throw new PriceDBException(e.Message);
            }
        }
        /// <summary>
        /// A database error gives an empty array, and any other error becomes PriceDBException.
        /// </summary>
        public static BuildFeeObject[] SelectBuildFee()
        {
            try
            {
                return new BuildFeeObject().Select<BuildFeeObject>();
            }
            catch (DBException e)
            {
                return new BuildFeeObject[] { };
            }
            catch (Exception e)
            {
                throw new PriceDBException(e.Message);
            }
        }
    }
}
