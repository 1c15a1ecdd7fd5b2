using System.Collections.Generic;
using System.Diagnostics;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace ZalnoNia
{
    public static class NOD_Helper
    {
        /// <summary>
        /// The caller's dictionary must be new and not yet in a database, because it is added to
        /// this transaction as a newly created object.
        /// </summary>
        public static void SetNamedDictionary(Database db, string dictionaryName, DBDictionary dictionary)
        {
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // Get the NOD in the database.
                DBDictionary nod = transaction.GetObject(
                    db.NamedObjectsDictionaryId,
                    OpenMode.ForWrite) as DBDictionary;
                // Returning before Commit lets the using block dispose the transaction, which
                // aborts it, so nothing is written.
                if (nod == null) return;

                // If there is an existing entry, remove it.
                if (nod.Contains(dictionaryName))
                {
                    // Removing first makes the call replace the entry, so any old content under
                    // this name is dropped rather than merged.
                    nod.Remove(dictionaryName);
                }

                // Set the new DBDictionary.
                nod.SetAt(dictionaryName, dictionary);
                transaction.AddNewlyCreatedDBObject(dictionary, true);

                // Commit changes.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Leaves an empty dictionary under the name, so later lookups find it present whether or
        /// not it existed before.
        /// </summary>
        public static void ClearNamedDictionary(Database db, string dictionaryName)
        {
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // Get the NOD in the database.
                DBDictionary nod = transaction.GetObject(
                    db.NamedObjectsDictionaryId,
                    OpenMode.ForWrite) as DBDictionary;
                if (nod == null) return;

                // If there is an existing entry, remove it.
                if (nod.Contains(dictionaryName))
                {
                    nod.Remove(dictionaryName);
                }

                // Set a new empty DBDictionary.
                DBDictionary newDictionary = new DBDictionary();
                nod.SetAt(dictionaryName, newDictionary);
                transaction.AddNewlyCreatedDBObject(newDictionary, true);

                // Commit changes.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Opens or creates the inner dictionary and the Xrecord in one transaction, so either the
        /// whole change commits or none of it does.
        /// </summary>
        public static void AddXrecordToNamedDictionary(Database db, string dictionaryName, string key, ResultBuffer data)
        {
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // Get the NOD in the database.
                DBDictionary nod = transaction.GetObject(
                    db.NamedObjectsDictionaryId,
                    OpenMode.ForWrite) as DBDictionary;
                if (nod == null) return;
                
                // Get or create the inner dictionary from within the NOD.
                DBDictionary innerDictionary;
                if (nod.Contains(dictionaryName))
                {
                    // The cast assumes the entry under this name is a DBDictionary; any other
                    // object type makes it throw and the transaction is not committed.
                    innerDictionary = (DBDictionary)transaction.GetObject(nod.GetAt(dictionaryName), OpenMode.ForWrite);
                }
                else
                {
                    innerDictionary = new DBDictionary();
                    nod.SetAt(dictionaryName, innerDictionary);
                    transaction.AddNewlyCreatedDBObject(innerDictionary, true);
                }

                // Check if the key exists and update or create an Xrecord
                if (innerDictionary.Contains(key))
                {
                    // The existing entry under the key must be an Xrecord; its data is replaced
                    // whole, not appended to.
                    Xrecord xrecord = (Xrecord)transaction.GetObject(innerDictionary.GetAt(key), OpenMode.ForWrite);
                    xrecord.Data = data;
                }
                else
                {
                    Xrecord newXrecord = new Xrecord
                    {
                        Data = data
                    };
                    innerDictionary.SetAt(key, newXrecord);
                    transaction.AddNewlyCreatedDBObject(newXrecord, true);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Same as the single-key version but for many keys in one transaction; an empty map still
        /// creates the inner dictionary if it is missing.
        /// </summary>
        public static void AddXrecordsToNamedDictionary(Database db, string dictionaryName, Dictionary<string, TypedValueList> xRecords)
        {
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // Get the NOD in the database.
                DBDictionary nod = transaction.GetObject(
                    db.NamedObjectsDictionaryId,
                    OpenMode.ForWrite) as DBDictionary;
                if (nod == null) return;
                
                // Get or create the inner dictionary from within the NOD.
                DBDictionary innerDictionary;
                if (nod.Contains(dictionaryName))
                {
                    innerDictionary = (DBDictionary)transaction.GetObject(nod.GetAt(dictionaryName), OpenMode.ForWrite);
                }
                else
                {
                    innerDictionary = new DBDictionary();
                    nod.SetAt(dictionaryName, innerDictionary);
                    transaction.AddNewlyCreatedDBObject(innerDictionary, true);
                }
                
                // Iterate over the dictionary of XRecords to add or update each one in the named dictionary
                foreach (KeyValuePair<string, TypedValueList> entry in xRecords)
                {
                    string key = entry.Key;
                    TypedValueList data = entry.Value;

                    // Check if the key exists and update or create an Xrecord
                    if (innerDictionary.Contains(key))
                    {
                        Xrecord xrecord = (Xrecord)transaction.GetObject(innerDictionary.GetAt(key), OpenMode.ForWrite);
                        // Assigning a TypedValueList goes through its implicit conversion to
                        // ResultBuffer.
                        xrecord.Data = data; // Update existing
                    }
                    else
                    {
                        Xrecord newXrecord = new Xrecord
                        {
                            Data = data
                        };
                        innerDictionary.SetAt(key, newXrecord); // Add new
                        transaction.AddNewlyCreatedDBObject(newXrecord, true);
                    }
                }

                transaction.Commit();
            }
        }
        

        /// <summary>
        /// Retrieve named dictionary
        /// </summary>
        /// <param name="dictionaryName">Dictionary Name.</param>
        /// <param name="db">The database to get NOD.</param>
        /// <param name="tr">Current transaction opened.</param>
        /// <returns>NamedDictionary instance, created if missing, or null if the NOD could not be opened</returns>
        public static DBDictionary GetNamedDictionary(string dictionaryName, Database db, Transaction tr)
        {
            DBDictionary namedObjectDictionary; // the named object dictionary

            // open named object dictionary  
            DBDictionary nod = tr.GetObject(
                db.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
            if (nod == null) return null;
            if (nod.Contains(dictionaryName))
            {
                // open the named dictionary   
                namedObjectDictionary = (DBDictionary)tr.GetObject(
                    nod.GetAt(dictionaryName), OpenMode.ForRead);
            }
            else
            {
                // add it to the NOD if it doesn't exists
                namedObjectDictionary = new DBDictionary();
                nod.SetAt(dictionaryName, namedObjectDictionary);
                tr.AddNewlyCreatedDBObject(namedObjectDictionary, true);
                Debug.Print("Dictionary Added: " + dictionaryName);
            }

            return namedObjectDictionary;
        }
    }
}
