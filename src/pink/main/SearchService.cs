/*
 * Finds image files whose extension is in AllowedExtensions (JPEG by default) by path text, note
 * text, author and modification date. It works either by walking folders on disk or by querying an
 * Indexing Service catalog over OLE DB. search picks the mode, lets the chosen routine append hits
 * to one shared ArrayList, and returns them as a string array. Progress is reported through the
 * ProcessDirectory, ProcessFile and ItemFound events, and setting SearchStopped from outside makes
 * both routines stop at their next check. The remaining members check, start, stop and configure
 * the indexing service itself.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using CIODMLib;

using pink.data;

namespace pink.main
{
	public class SearchService
	{
        #region thread safe events

        /// <summary>
        /// Raised with the file name right after a file has been added to the results, in both
        /// search modes.
        /// </summary>
        public event OnItemFound ItemFound;
        /// <summary>
        /// Raised with the folder path as the folder scan enters each folder; the index search
        /// never raises it.
        /// </summary>
        public event OnProcessDirectory ProcessDirectory;
        /// <summary>
        /// Raised for each candidate whose extension is allowed, before its notes are read.
        /// </summary>
        public event OnProcessFile ProcessFile;
        
        #endregion
        #region constructor

        public SearchService()
            : base()
        {
        }

        #endregion
        #region properties
        /// <summary>
        /// Checked inside the loops of both search routines. search resets it to false on entry, so
        /// setting it only has an effect once a search is running.
        /// </summary>
        private bool _searchStopped = false;
        public bool SearchStopped
        {
            get { return _searchStopped; }
            set { _searchStopped = value; }
        }

        /// <summary>
        /// Compared case-insensitively against Path.GetExtension, so each entry needs its leading
        /// dot.
        /// </summary>
        private string[] _allowedExtensions = { ".jpg", ".jpeg" };
        public string[] AllowedExtensions
        {
            get { return _allowedExtensions; }
            set { _allowedExtensions = value; }
        }

        /// <summary>
        /// Creates a new admin object on every read. Unlike IndexServiceAccessGranted, any failure
        /// to reach the service is thrown to the caller.
        /// </summary>
        public bool IsIndexServiceRunning
        {
            get
            {
                AdminIndexServerClass idxServerInstance = new AdminIndexServerClass();
                return idxServerInstance.IsRunning();
            }
        }


        /// <summary>
        /// Becomes the Data Source of the OLE DB connection, choosing which catalog the index
        /// search queries.
        /// </summary>
        private string _indexCatalog = "System";
        public string IndexCatalog
        {
            get { return _indexCatalog; }
            set { _indexCatalog = value; }
        }

        /// <summary>
        /// When true, the folder scan scores the search text by edit distance instead of testing
        /// substring containment.
        /// </summary>
        private bool _seqSearchUnsharp = false;

        public bool SequentialSearchUnsharp
        {
            get { return _seqSearchUnsharp; }
            set { _seqSearchUnsharp = value; }
        }

        /// <summary>
        /// Lowest LevenshteinDistance.match score that counts as a hit in unsharp mode. The setter
        /// clamps it into 0..1, so 1.5 is stored as 1.0 and -0.2 as 0.0.
        /// </summary>
        private double _seqSearchMatchFactor = 0.9;

        public double SequentialSearchMatchFactor
        {
            get { return _seqSearchMatchFactor; }
            set 
            {
                _seqSearchMatchFactor = value;
                if (_seqSearchMatchFactor < 0.0)
                    _seqSearchMatchFactor = 0.0;
                if (_seqSearchMatchFactor > 1.0)
                    _seqSearchMatchFactor = 1.0;
            }
        }

        #endregion
        #region search methods

        #region enums

        public enum SearchModeValue { IndexService, Sequentially };

        #endregion

        /// <summary>
        /// A fromDate of DateTime.MinValue and a toDate of DateTime.MaxValue mean no date limit;
        /// any other value forces each file's notes to be read. The routine's result is ignored, so
        /// a stopped or failed search still returns whatever was collected up to that point.
        /// </summary>
        public string[] search(SearchModeValue searchMode, string path, string filePart, 
                               string searchExpression, string author, 
                               DateTime fromDate, DateTime toDate)
		{
            _searchStopped = false;
			ArrayList foundItems = new ArrayList();

            switch (searchMode)
            {
                case SearchModeValue.IndexService:
                    {
                        // Only the index path lowercases the file part here; the folder scan
                        // lowercases both sides of its own comparison.
                        searchInIndex(path, filePart.ToLower(), searchExpression, author, fromDate, toDate, foundItems);
                        break;
                    }
                case SearchModeValue.Sequentially:
                    {
                        searchSequentially(path, filePart, searchExpression, author, fromDate, toDate, foundItems);
                        break;
                    }
            }
			
			// Copies the collected names into a typed array, in the order they were found.
			return (string[])foundItems.ToArray(typeof(string));
		}
		
		/// <summary>
		/// Recursive depth-first scan that handles all files of this folder first, then each
		/// subfolder. It returns false only when SearchStopped was seen, which callers use to end
		/// the whole walk.
		/// </summary>
		public bool searchSequentially(string path, string filePart, string searchExpression, 
                                        string author, DateTime fromDate, DateTime toDate, 
                                        ArrayList foundItems)
		{
            if (ProcessDirectory != null) ProcessDirectory(path);

			// Exceptions from listing the starting folder reach the caller of search. For
			// subfolders, only UnauthorizedAccessException is caught, by the parent's loop below.
			string[] fileEntries = Directory.GetFiles(path);
			
            foreach(string fileName in fileEntries)
            {
                if (_searchStopped) return false;

                // An empty file part accepts every file; otherwise it must occur, ignoring case,
                // anywhere in the full path returned by GetFiles.
                if ((filePart.Length == 0) || (fileName.ToLower().IndexOf(filePart.ToLower()) != -1))
                {
                    if (!validExtension(Path.GetExtension(fileName))) continue;

                    if (ProcessFile != null) ProcessFile(fileName);

                    // check text
                    bool found = true;
                    // Notes are opened only when a text, author or date limit is given. Without
                    // one, every allowed file whose path matches is a hit.
                    bool extraSeachMode = (((searchExpression != null) && (searchExpression.Length > 0))) ||
                                          ((author != null) && (author.Length > 0)) ||
                                          (fromDate != DateTime.MinValue) ||
                                          (toDate != DateTime.MaxValue);

                    if (extraSeachMode)
                    {
                        try
                        {
                            using (Image img = Image.FromFile(fileName))
                            {
                                Annotations anns = Annotations.Read(img);
                                // An image without notes cannot meet any limit. continue leaves
                                // the using block, disposing the image, and moves to the next file
                                // without reporting it.
                                if ((anns == null) || (anns.Count == 0))
                                {
                                    found = false;
                                    continue;
                                }
                                else
                                {
                                    // The file is a hit as soon as one note meets every given
                                    // limit. found is reset for each note, so one note's failure
                                    // does not carry over to the next.
                                    for (int i = 0; i < anns.Count; i++)
                                    {
                                        Annotation ann = anns[i];
                                        found = true;

                                        if (_searchStopped) return false;

                                        if ((searchExpression != null) && (searchExpression.Length > 0))
                                        {
                                            if (!_seqSearchUnsharp)
                                            {
                                                // Matches when the text occurs, ignoring case, in
                                                // the note's title, inner text or outer text.
                                                found &=
                                                    (ann.TitleText != null) && (ann.TitleText.ToLower().IndexOf(searchExpression.ToLower()) != -1) ||
                                                    (ann.InnerText != null) && (ann.InnerText.ToLower().IndexOf(searchExpression.ToLower()) != -1) ||
                                                    (ann.OuterText != null) && (ann.OuterText.ToLower().IndexOf(searchExpression.ToLower()) != -1);
                                            }
                                            else
                                            {
                                                // Each field is scored as a whole against the search
                                                // text, so a field much longer than the text scores
                                                // low, because each extra character costs an edit.
                                                // With the default factor 0.9, a 20-character title
                                                // must be within 2 edits of a 20-character search
                                                // text.
                                                found &=
                                                    (ann.TitleText != null) && (LevenshteinDistance.match(ann.TitleText.ToLower(), searchExpression.ToLower()) >= _seqSearchMatchFactor) ||
                                                    (ann.InnerText != null) && (LevenshteinDistance.match(ann.InnerText.ToLower(), searchExpression.ToLower()) >= _seqSearchMatchFactor) ||
                                                    (ann.OuterText != null) && (LevenshteinDistance.match(ann.OuterText.ToLower(), searchExpression.ToLower()) >= _seqSearchMatchFactor);
                                            }
                                        }
                                        if (found && (author != null) && (author.Length > 0))
                                        {
                                            found &= (ann.Author.ToLower().IndexOf(author.ToLower()) != -1);
                                        }
                                        // Dates are compared by day only, so both bounds are
                                        // inclusive. With the default MinValue and MaxValue these
                                        // checks always pass.
                                        found &= (ann.Modified.Date >= fromDate.Date);
                                        found &= (ann.Modified.Date <= toDate.Date);
                                        if (found) break;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure to open or read the image drops this file rather than
                            // ending the search.
                            found = false;
                        }
                    }

                    if (found)
                    {
                        foundItems.Add(fileName);
                        if (ItemFound != null) ItemFound(fileName);
                    }
                }
            }
			
			string[] subDirEntries = Directory.GetDirectories(path);
			
            foreach(string subDir in subDirEntries)
            {
                // A false from a subfolder means stopped, so it is passed straight up instead of
                // walking siblings. A subfolder the user may not read is passed over.
                try
                {
                    if (!searchSequentially(subDir, filePart, searchExpression, author, fromDate, toDate, foundItems)) return false;
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            
            return true;
		}

        /// <summary>
        /// Builds an Indexing Service query, runs it through OLE DB, and then filters the returned
        /// paths by extension, author and date as the folder scan does. The search text is handled
        /// only by the query's FREETEXT condition. After showing a message box on any error, it
        /// returns false.
        /// </summary>
        private bool searchInIndex(string path, string filePart, string searchExpression, string author, 
                                    DateTime fromDate, DateTime toDate, ArrayList foundItems)
        {
            try
            {
                // With a path, the scope covers that folder and below; an empty path leaves the
                // scope empty so the whole catalog is searched. Without a file part and a text
                // there is no condition, and no Where.
                string queryString =
                    "Select DocTitle,Filename,Size,PATH,URL from Scope(" +
                    (path.Length > 0 ? "' \"" + escapeQueryValue(path) + "\" ' " : "") + ")" +
                    ((filePart.Length > 0) || (searchExpression.Length > 0) ? " Where" : "");
                // filePart and searchExpression must be non-null here, because their Length is
                // read directly. For example, file part "beach" and text "sun" produce "... Where
                // PATH Like '%beach%' And FREETEXT('sun') ORDER BY PATH".
                queryString += filePart.Length > 0 ? " PATH Like '%" + escapeQueryValue(filePart) + "%'" : "";
                queryString += (filePart.Length > 0) && (searchExpression.Length > 0) ? " And" : "";
                queryString +=
                    (searchExpression.Length > 0 ? " FREETEXT('" + escapeQueryValue(searchExpression) + "')" : "") +
                    " ORDER BY PATH";
                string connectionString = "Provider=MSIDXS.1;Integrated Security .='';Data Source=" + _indexCatalog;

                using (OleDbConnection myConnection = new OleDbConnection(connectionString))
                {
                    myConnection.Open();

                    try
                    {
                        // Create a new data adapter based on the specified query.
                        using (OleDbDataAdapter myCommand = new OleDbDataAdapter(queryString, myConnection))
                        {
                            // Create a new dataset to hold the search results.
                            DataSet myDataSet = new DataSet();

                            // Fill loads the whole result set before any row is examined, so a
                            // stop request only cuts short the per-file filtering, not the query
                            // itself.
                            myCommand.Fill(myDataSet, "SearchResults");

                            DataTable resultTable = myDataSet.Tables[0];

                            foreach (DataRow myRow in resultTable.Rows)
                            {
                                // Stopping ends the row loop; hits already added stay in
                                // foundItems and are returned.
                                if (_searchStopped) break;

                                foreach (DataColumn myCol in resultTable.Columns)
                                {
                                    if (_searchStopped) break;

                                    // Only the PATH column is used; the other selected columns
                                    // fall through the switch.
                                    switch (myCol.Caption.ToLower())
                                    {
                                        case "path":
                                            {
                                                string fileName = myRow[myCol].ToString();

                                                // continue moves on to the next column, which no
                                                // case handles, so the row ends up skipped.
                                                if (!validExtension(Path.GetExtension(fileName))) continue;

                                                if (ProcessFile != null) ProcessFile(fileName);

                                                bool found = true;
                                                // There is no text check here, because FREETEXT
                                                // already applied it in the query. Notes are read
                                                // only for an author or date limit.
                                                bool extraSeachMode = ((author != null) && (author.Length > 0)) ||
                                                                      (fromDate != DateTime.MinValue) ||
                                                                      (toDate != DateTime.MaxValue);

                                                if (extraSeachMode)
                                                {
                                                    try
                                                    {
                                                        using (Image img = Image.FromFile(fileName))
                                                        {
                                                            Annotations anns = Annotations.Read(img);
                                                            if ((anns == null) || (anns.Count == 0))
                                                            {
                                                                found = false;
                                                                // Moves on to the next column, which drops this file
                                                                // without reporting it.
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                // Same rule as the folder scan: the first note that
                                                                // meets every limit makes the file a hit.
                                                                for (int i = 0; i < anns.Count; i++)
                                                                {
                                                                    Annotation ann = anns[i];

                                                                    // A stopped search does not report the
                                                                    // file whose notes it did not check.
                                                                    if (_searchStopped)
                                                                    {
                                                                        found = false;
                                                                        break;
                                                                    }

                                                                    found = true;
                                                                    if (found && (author != null) && (author.Length > 0))
                                                                    {
                                                                        found &= (ann.Author.ToLower().IndexOf(author.ToLower()) != -1);
                                                                    }
                                                                    found &= (ann.Modified.Date >= fromDate.Date);
                                                                    found &= (ann.Modified.Date <= toDate.Date);
                                                                    if (found) break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // As in the folder scan, an image that cannot be
                                                        // opened or read is not reported as a hit.
                                                        found = false;
                                                    }
                                                }

                                                if (found)
                                                {
                                                    foundItems.Add(fileName);
                                                    if (ItemFound != null) ItemFound(fileName);
                                                }

                                                // Ends the column loop for this row once its path
                                                // has been handled.
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors while running the query land here. Failures while building the
                        // query or opening the connection are shown by the outer handler instead.
                        MessageBox.Show("Error while searching" + 
                                        Environment.NewLine + 
                                        Environment.NewLine + e.Message, 
                                        FormMain.TITLE, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error while searching" +
                                Environment.NewLine +
                                Environment.NewLine + e.Message,
                                FormMain.TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion

        #region index service methods

        /// <summary>
        /// Same check as IsIndexServiceRunning, but any exception from creating or asking the admin
        /// object yields false instead of propagating.
        /// </summary>
        public bool IndexServiceAccessGranted
        {
            get
            {
                try
                {
                    AdminIndexServerClass idxServerInstance = new AdminIndexServerClass();
                    return idxServerInstance.IsRunning();
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Start and Stop each create their own admin object and let any failure propagate to the
        /// caller.
        /// </summary>
        public void StartIndexingService()
        {
            AdminIndexServerClass idxServerInstance = new AdminIndexServerClass();
            idxServerInstance.Start();
        }

        public void StopIndexingService()
        {
            AdminIndexServerClass idxServerInstance = new AdminIndexServerClass();
            idxServerInstance.Stop();
        }

        /// <summary>
        /// Passes the flag to EnableCI, which turns starting the service with the system on or off.
        /// </summary>
        public void RunIndexingServiceAtSystemStart(bool autoStart)
        {
            AdminIndexServerClass idxServerInstance = new AdminIndexServerClass();
            idxServerInstance.EnableCI(autoStart);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Linear, case-insensitive lookup, so ".JPG" matches the entry ".jpg".
        /// </summary>
        private bool validExtension(string fileExtension)
        {
            foreach (string extension in _allowedExtensions)
            {
                if (fileExtension.ToLower() == extension.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prepares user text for a quoted literal in the query. Double quotes are removed and
        /// single quotes are doubled, so it's becomes it''s. Null is returned unchanged.
        /// </summary>
        private static string escapeQueryValue(string value)
        {
            if (value == null) return value;
            return value.Replace("\"", "").Replace("'", "''");
        }

        #endregion

    }
}
