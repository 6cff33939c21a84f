/*
 * Reads and edits the schedule file with XPath and the XML DOM. Open must run first: it records
 * the file name that every other method reads, creating a file with an empty catalog root if none
 * exists. The reading methods load the file anew on each call, and Insert and Remove each load,
 * change and save the whole file, so each call sees what is on disk. Failures are shown in a
 * message box and reported by a false return.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace SmartTracing
{
  class XML
  {
    private string _fileName;
    public bool Open( string xmlFileName )
    {
      bool flag = false;
      if ( !File.Exists( xmlFileName ) )
      {
        try
        {
          // The folder created is MediaFile.SaveFolder, not the folder in the given path, so a
          // path elsewhere must already have its folder.
          if ( !Directory.Exists( MediaFile.SaveFolder ) )
          {
            Directory.CreateDirectory( MediaFile.SaveFolder );
          }
          string contents = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><catalog></catalog>";
          File.WriteAllText( xmlFileName, contents );
        }
        catch ( IOException )
        {
          // Only I/O errors are caught here, and the false return leaves _fileName unchanged.
          MessageBox.Show( "The schedule file can not be find." );
          return flag;
        }
      }
      this._fileName = xmlFileName;
      flag = true;
      return flag;
    }
    public bool GetComponent( string expression, out Collection<string> valueCollection )
    {
      bool result = false;
      XPathDocument xPathDocument = new XPathDocument( this._fileName );
      XPathNavigator navigator = xPathDocument.CreateNavigator();
      Collection<string> collection = new Collection<string>();
      XPathExpression xPathExpression = navigator.Compile( expression );
      XPathNodeIterator xPathNodeIterator = navigator.Select( xPathExpression );
      // Errors from loading the file or compiling the expression occur before this try and reach
      // the caller; only errors while iterating are ignored.
      try
      {
        while ( xPathNodeIterator.MoveNext() )
        {
          XPathNavigator xPathNavigator = xPathNodeIterator.Current.Clone();
          collection.Add( xPathNavigator.Value );
          result = true;
        }
      }
      catch ( System.Exception )
      {
      }
      valueCollection = collection;
      return result;
    }
    public bool GetComponent( string expression, out Collection<RecordSchedule> valueCollection )
    {
      bool flag = false;
      Collection<RecordSchedule> collection = new Collection<RecordSchedule>();
      XPathDocument xPathDocument = new XPathDocument( this._fileName );
      XPathNavigator navigator = xPathDocument.CreateNavigator();
      XPathExpression xPathExpression = navigator.Compile( expression );
      XPathNodeIterator xPathNodeIterator = navigator.Select( xPathExpression );
      try
      {
        while ( xPathNodeIterator.MoveNext() )
        {
          RecordSchedule item;
          XPathNavigator xPathNavigator = xPathNodeIterator.Current.Clone();
          // Children are read by position, not by name, so they must come in the order Date,
          // StreamMode, Sensitive, Decibel, LimitMode, LimitValue.
          xPathNavigator.MoveToFirstChild();
          item.Date = DateTime.Parse( xPathNavigator.Value );
          xPathNavigator.MoveToNext();
          // Any text other than exactly "Video" or "Audio" falls through to AvStream; likewise for
          // the limit mode below, anything not "None" or "Time" becomes Space.
          item.StreamMode = ( xPathNavigator.Value == "Video" ? StreamingMode.Video : ( xPathNavigator.Value == "Audio" ? StreamingMode.Audio : StreamingMode.AvStream ) );
          xPathNavigator.MoveToNext();
          item.Sensitive = System.Convert.ToInt32( xPathNavigator.Value );
          xPathNavigator.MoveToNext();
          item.Decibel = System.Convert.ToInt32( xPathNavigator.Value );
          xPathNavigator.MoveToNext();
          item.LimitMode = ( xPathNavigator.Value == "None" ? LimitMode.None : ( xPathNavigator.Value == "Time" ? LimitMode.Time : LimitMode.Space ) );
          xPathNavigator.MoveToNext();
          item.LimitValue = System.Convert.ToInt32( xPathNavigator.Value );
          collection.Add( item );
          flag = true;
        }
      }
      catch ( System.Exception ex )
      {
        // A bad value stops the loop; jobs read before it stay in the returned collection.
        MessageBox.Show( ex.Message, this.ToString() );
      }
      valueCollection = collection;
      return flag;
    }
    public bool Insert( string content )
    {
      bool flag = false;
      try
      {
        XmlTextReader xmlTextReader = new XmlTextReader( _fileName );
        // With no resolver, external resources the file refers to are not fetched.
        xmlTextReader.XmlResolver = null;
        XmlDocument xmlDocument = new XmlDocument();
        try
        {
          xmlDocument.Load( xmlTextReader );
        }
        finally
        {
          // The reader is closed before saving, because it still holds the file open, and also
          // when the file can not be loaded.
          xmlTextReader.Close();
        }
        XmlDocumentFragment xmlDocumentFragment = xmlDocument.CreateDocumentFragment();
        // Content must be well-formed XML; its nodes are appended after the root's last child.
        xmlDocumentFragment.InnerXml = content;
        XmlNode documentElement = xmlDocument.DocumentElement;
        documentElement.InsertAfter( xmlDocumentFragment, documentElement.LastChild );
        xmlDocument.Save( this._fileName );
        flag = true;
      }
      catch ( System.Exception ex )
      {
        MessageBox.Show( string.Format( "Exception: {0}", ex.ToString() ) );
        flag = false;
      }
      return flag;
    }
    public bool Remove( string expression )
    {
      bool flag = false;
      try
      {
        XmlTextReader xmlTextReader = new XmlTextReader( this._fileName );
        xmlTextReader.XmlResolver = null;
        XmlDocument xmlDocument = new XmlDocument();
        try
        {
          xmlDocument.Load( xmlTextReader );
        }
        finally
        {
          xmlTextReader.Close();
        }
        XmlElement documentElement = xmlDocument.DocumentElement;
        // Only the first match is removed, so two jobs with the same date text need two calls;
        // RemoveChild works only when the match is a direct child of the root.
        XmlNode node = documentElement.SelectSingleNode( expression );
        documentElement.RemoveChild( node );
        xmlDocument.Save( this._fileName );
        flag = true;
      }
      catch ( System.Exception ex )
      {
        MessageBox.Show( ex.ToString(), this.ToString() );
      }
      return flag;
    }
  }
}
