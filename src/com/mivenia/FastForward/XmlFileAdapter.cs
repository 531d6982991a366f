/*
 * Reads and writes tables of objects as XML files named after a set name inside a destination
 * folder. CreateDataTable builds an empty table with the given columns inside a named DataSet, and
 * the ReadFromXml overloads fill such a table from a file. One overload turns each row into an
 * object through a prototype's CreateInstance. Export2XML first calls MergeObjects, which carries
 * still-relevant rows from the existing file into the table, then writes the table back to that
 * file.
 */
using System;
using System.Collections.Generic;
using com.mivenia.FastForward.OutlookObjects.Interfaces;
using System.Data;
using System.IO;
using com.mivenia.FastForward.OutlookObjects;

namespace com.mivenia.FastForward
{
    public class XmlFileAdapter
    {
        string _destinationPath;

        public XmlFileAdapter(string destinationPath)
        {
            _destinationPath = destinationPath;
        }

        public string DestinationPath
        {
            get { return _destinationPath; }
            set { _destinationPath = value; }
        }

        public string DestinationFileName(string SetName)
        {
            // For example, a DestinationPath of C:\out and a SetName of Contacts give
            // C:\out\Contacts.xml.
            return Path.Combine(DestinationPath, SetName + ".xml");
        }

        public DataTable CreateDataTable(string SetName, string ElementName, string[] Columns)
        {
            DataSet ds = new DataSet();
            ds.DataSetName = SetName;
            // The table belongs to a DataSet named SetName, so its XML uses SetName as the root
            // element and ElementName for each row.
            DataTable dt = ds.Tables.Add(ElementName);
            foreach (string Spalte in Columns)
            {
                dt.Columns.Add(Spalte);
            }
            return dt;
        }

        public DataTable ReadFromXml(string SetName, string ElementName, string[] Columns)
        {
            DataTable dt = this.CreateDataTable(SetName, ElementName, Columns);
            // Any read failure, such as a missing file, is swallowed and the empty table is
            // returned.
            try
            {
                dt.ReadXml(DestinationFileName(SetName));
            }
            catch (System.Exception)
            {
            }
            return dt;
        }

        public DataTable ReadFromXml(string filename, string SetName, string ElementName, string[] Columns)
        {
            DataTable dt = this.CreateDataTable(SetName, ElementName, Columns);
            try
            {
                dt.ReadXml(filename);
            }
            catch (Exception)
            {
            }
            return dt;
        }

        public List<IOutlookObject> ReadFromXml(IOutlookObject obj, string filename)
        {
            List<IOutlookObject> lstObj = new List<IOutlookObject>();
            DataTable dt = this.CreateDataTable(obj.Plural, obj.Singular, obj.GibSpalten());
            // Unlike the other overloads, read errors reach the caller here.
            dt.ReadXml(filename);

            foreach (DataRow dr in dt.Rows)
            {
                // Each row's values are passed to the prototype in column order.
                IOutlookObject o = obj.CreateInstance(dr.ItemArray);
                lstObj.Add(o);
            }

            return lstObj;
        }

        public int Export2XML(string NamePlural, DataTable dt, List<IOutlookObject>lstObjects)
        {
            int cnt = MergeObjects(dt, lstObjects);
            // An empty list leaves any existing file untouched.
            if (lstObjects.Count > 0)
            {
                dt.WriteXml(DestinationFileName(NamePlural));
            }
            return cnt;
        }

        private int MergeObjects(DataTable dt, List<IOutlookObject>lstObjects)
        {
            int cnt = 0;

            if (lstObjects.Count == 0)
                return 0;
            // The first object alone decides the file name and the columns used to read the stored
            // file.
            IOutlookObject o0 = lstObjects[0];
            string path = Path.Combine(DestinationPath, o0.Plural + ".xml");
            if (System.IO.File.Exists(path))
            {
                List<IOutlookObject> lstReadObjects = ReadFromXml(o0, path);
                List<IOutlookObject> lstDelta1 = new List<IOutlookObject>();
                List<IOutlookObject> lstDelta = new List<IOutlookObject>();

                bool bUse = true;
                // Keeps only stored objects that equal none of the current objects.
                foreach (IOutlookObject o1 in lstReadObjects)
                {
                    bUse = true;
                    foreach (IOutlookObject o in lstObjects)
                    {
                        if (o1.Equals(o))
                            bUse = false;
                    }
                    if (bUse)
                        lstDelta1.Add(o1);
                }

                // Of those, drops any that some current object reports, through IsUpdate, as an
                // update of that stored object.
                foreach (IOutlookObject o in lstDelta1)
                { 
                    bUse = true;
                    foreach (IOutlookObject o1 in lstObjects)
                    {
                        if (o1.IsUpdate(o))
                            bUse = false;
                    }
                    if (bUse)
                        lstDelta.Add(o);
                }

                foreach (IOutlookObject x in lstDelta)
                {
                    // Survivors are appended to the caller's table so they are written back with
                    // the current data, and the count is how many were added.
                    dt.Rows.Add(x.Zeile);
                    cnt++;
                }
            }
            else
            {
                // With no stored file, the count is the number of current objects.
                cnt = lstObjects.Count;
            }

            return cnt;
        }

    }
}
