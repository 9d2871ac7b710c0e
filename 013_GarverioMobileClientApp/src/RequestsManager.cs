/*
 * Keeps a queue of outgoing requests both in memory and as files in one directory, one file per
 * serial number, so the queue can be rebuilt from disk. The constructor creates the directory if
 * needed and reloads the list from its files, and Add appends to the list and can also write the
 * file. FirstToSend picks the next request to transmit, and LockBySerial, UnlockBySerial and
 * DeleteBySerial rename, restore or remove a serial's files to match its Locked and Sent flags. On
 * disk, the lock state is the .locked extension, and a sibling .info file holds text about the
 * lock, while the file named by AppCore.GetLastSNRFileName is skipped by loading and by the bulk
 * deletes. Most public methods catch exceptions and log the message instead of throwing; the
 * constructor's load does not.
 */
#region References

using System;
using System.Collections.Generic;
using System.IO;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;

#endregion

namespace Garverio.Mobile.ClientApp
{
  public class RequestsManager
  {
    #region Variables

    /// <summary>
    /// In-memory requests in insertion order; FirstToSend and FindBySerial scan it front to back,
    /// so earlier entries win.
    /// </summary>
    private readonly List<RequestsManagerElement> _requestsList;
    /// <summary>
    /// Used as a raw prefix: BuildFileName appends the serial with no separator, so the value
    /// should end in a path separator.
    /// </summary>
    private readonly string _directory;
    /// <summary>
    /// Suffix on a request file whose request is locked; LoadRequests reads it back as Locked and
    /// Sent.
    /// </summary>
    private readonly string _locked_ext;
    /// <summary>
    /// Suffix for the companion text file written on lock; it is never loaded as a request.
    /// </summary>
    private readonly string _info_ext;

    #endregion

    #region Constructor

    /// <summary>
    /// Creates the directory if it is missing and loads the files already in it. Exceptions from
    /// loading propagate to the caller.
    /// </summary>
    public RequestsManager( string sDir )
    {
      _requestsList = new List<RequestsManagerElement>();
      _locked_ext = ".locked";
      _info_ext = ".info";
      _directory = sDir;

      if ( !Directory.Exists( _directory ) )
        Directory.CreateDirectory( _directory );

      LoadRequests();
    }

    #endregion

    #region public

    /// <summary>
    /// Returns the first unlocked request that has not been sent or whose dispatch time is older
    /// than the retry interval, or null if there is none.
    /// </summary>
    public RequestsManagerElement FirstToSend()
    {
      try
      {
        foreach ( var OReqItem in _requestsList )
        {
          // Example: if the retry constant were 30 and DispatchDateTime was 45 seconds ago, a sent
          // request qualifies again for resending.
          var bRetrySending = DateTime.Now.Subtract( OReqItem.DispatchDateTime ).TotalSeconds >
                              Constants.DEF_COMRETRYSEND_SECS;

          // Locked requests are never returned, whatever their Sent flag or age.
          if ( OReqItem.Locked )
            continue;

          if ( !OReqItem.Sent || bRetrySending )
            return OReqItem;
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return null;
    }

    /// <summary>
    /// Reads the request file, or its .info or .locked variant, for a serial; returns an empty
    /// string when the file is missing or reading fails.
    /// </summary>
    public string GetRequestContent( int nSerial, RequestsFileType fileType )
    {
      try
      {
        var sFilename = BuildFileName( nSerial );

        // Any other file type falls through and reads the plain file without a suffix.
        switch ( fileType )
        {
          case RequestsFileType.Info:
            sFilename += _info_ext;
            break;
          case RequestsFileType.Locked:
            sFilename += _locked_ext;
            break;
        }

        if ( File.Exists( sFilename ) )
        {
          TextReader tr = new StreamReader( sFilename );
          var sReturnValue = tr.ReadToEnd();
          tr.Close();
          return sReturnValue;
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
        return "";
      }
      return "";
    }

    public int Count
    {
      get { return _requestsList.Count; }
    }

    /// <summary>
    /// The list entry is added before the file is written, so if writing throws, the request stays
    /// in memory without a file and the error is only logged.
    /// </summary>
    public void Add( BaseRequest baseRequest, bool locked, bool sent, bool createFile )
    {
      try
      {
        _requestsList.Add( new RequestsManagerElement( baseRequest, locked, sent ) );

        // LoadRequests passes false because the file already exists on disk.
        if ( createFile )
          CreateRequestFile( baseRequest, locked );
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    public int LockedCount
    {
      get { return CountLocked(); }
    }

    public int SentCount
    {
      get { return CountSent(); }
    }

    public int UnlockedCount
    {
      get { return (Count - CountLocked()); }
    }

    #endregion

    #region private

    private int CountLocked()
    {
      var nRet = 0;

      try
      {
        foreach ( var OReqItem in _requestsList )
        {
          if ( OReqItem.Locked )
            nRet++;
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return nRet;
    }

    private int CountSent()
    {
      var nRet = 0;

      try
      {
        foreach ( var OReqItem in _requestsList )
        {
          if ( OReqItem.Sent )
            nRet++;
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return nRet;
    }

    private int CountAll()
    {
      var nRet = 0;

      try
      {
        nRet = _requestsList.Count;
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return nRet;
    }

    /// <summary>
    /// Writes the request text to its serial's file, with the .locked suffix if it is locked,
    /// overwriting any existing file of that name.
    /// </summary>
    private void CreateRequestFile( BaseRequest baseRequest, bool locked )
    {
      var sFilename = BuildFileName( baseRequest.Serial );
      sFilename += locked ? _locked_ext : "";

      TextWriter tw = new StreamWriter( sFilename );
      tw.Write( baseRequest.RequestString );
      tw.Close();

      // The serial is recorded only after the file write succeeds.
      AppCore.SaveLastSNR( baseRequest.Serial );
    }

    /// <summary>
    /// Removes the plain, .locked and .info files for a serial, then drops it from the list; an
    /// unknown serial does nothing.
    /// </summary>
    public void DeleteBySerial( int nSerial )
    {
      try
      {
        var OItem = FindBySerial( nSerial );

        if ( OItem == null ) return;

        var sFile = BuildFileName( OItem.Request.Serial );

        if ( File.Exists( sFile ) )
          File.Delete( sFile );

        if ( File.Exists( sFile + _locked_ext ) )
          File.Delete( sFile + _locked_ext );

        if ( File.Exists( sFile + _info_ext ) )
          File.Delete( sFile + _info_ext );

        _requestsList.Remove( OItem );
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    /// <summary>
    /// Linear search without exception handling; returns the first match or null.
    /// </summary>
    public RequestsManagerElement FindBySerial( int nSerial )
    {
      foreach ( var OItem in _requestsList )
      {
        if ( OItem.Request.Serial == nSerial )
          return OItem;
      }
      return null;
    }

    /// <summary>
    /// Marks the request locked and sent, renames its file to the .locked name and writes sInfo
    /// into the .info file. It returns true only if every step succeeds.
    /// </summary>
    public bool LockBySerial( int nSerial, string sInfo )
    {
      var Ret = false;

      try
      {
        var OItem = FindBySerial( nSerial );

        if ( OItem != null )
        {
          // The flags change before the file operations, so if the move throws, they stay set
          // while false is returned.
          OItem.Locked = true;
          OItem.Sent = true;

          var sFilename = BuildFileName( OItem.Request.Serial );

          // File.Move throws if the plain file is missing or the .locked file already exists.
          File.Move( sFilename, sFilename + _locked_ext );

          TextWriter tw = new StreamWriter( sFilename + _info_ext );
          tw.Write( sInfo );
          tw.Close();

          Ret = true;
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return Ret;
    }

    /// <summary>
    /// Reverses LockBySerial by clearing both flags, renaming the .locked file back and removing
    /// the .info file.
    /// </summary>
    public void UnlockBySerial( int nSerial )
    {
      try
      {
        var OItem = FindBySerial( nSerial );

        if ( OItem != null )
        {
          OItem.Locked = false;
          OItem.Sent = false;

          var sFilename = BuildFileName( OItem.Request.Serial );

          // Throws if no .locked file exists; the flags are already cleared by then and the
          // exception is only logged.
          File.Move( sFilename + _locked_ext, sFilename );

          if ( File.Exists( sFilename + _info_ext ) )
            File.Delete( sFilename + _info_ext );
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    /// <summary>
    /// Example: a directory of "req/" and serial 42 give "req/42"; the suffixes are appended to
    /// this path.
    /// </summary>
    private string BuildFileName( int nSerial )
    {
      return _directory + nSerial;
    }

    /// <summary>
    /// Rebuilds the list from the directory: each file other than the serial-record file and .info
    /// files becomes a GenericRequest built from its text.
    /// </summary>
    private void LoadRequests()
    {
      var arrStrFiles = Directory.GetFiles( _directory );

      if ( arrStrFiles.Length > 0 )
      {
        for ( var i = 0; i < arrStrFiles.Length; i++ )
        {
          var OFile = new FileInfo( arrStrFiles[ i ] );

          // The .info files are companions of locked requests, not requests, and the serial-record
          // file shares the directory.
          if ( OFile.Name == AppCore.GetLastSNRFileName() || OFile.Extension == _info_ext )
            continue;

          TextReader tr = new StreamReader( arrStrFiles[ i ] );
          var ssOPN = tr.ReadToEnd();
          tr.Close();

          // A .locked file means the request was locked, which LockBySerial always pairs with
          // Sent, so both flags come from the extension.
          var bLocked = OFile.Extension == _locked_ext;
          var bSent = bLocked;

          Add( new GenericRequest( ssOPN ), bLocked, bSent, false );
        }
      }
    }

    /// <summary>
    /// Clears the flags of every request and renames any .locked file back; unlike UnlockBySerial,
    /// it checks that the file exists, so missing files are skipped.
    /// </summary>
    public void UnlockAll()
    {
      try
      {
        foreach ( var OItem in _requestsList )
        {
          OItem.Locked = false;
          OItem.Sent = false;
          var sFilename = BuildFileName( OItem.Request.Serial );

          if ( File.Exists( sFilename + _locked_ext ) )
            File.Move( sFilename + _locked_ext, sFilename );

          if ( File.Exists( sFilename + _info_ext ) )
            File.Delete( sFilename + _info_ext );
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    /// <summary>
    /// Drops every locked request from the list, then deletes all .locked and .info files found in
    /// the directory.
    /// </summary>
    public void DeleteLocked()
    {
      try
      {
        var oLockedItemsDEL = new List<RequestsManagerElement>();

        // Locked items are collected first because removing from _requestsList inside its own
        // foreach would throw.
        foreach ( var OItem in _requestsList )
        {
          if ( OItem.Locked )
            oLockedItemsDEL.Add( OItem );
        }

        foreach ( var OItem in oLockedItemsDEL )
          _requestsList.Remove( OItem );

        // Files are chosen by extension, not by the removed items, so stray .locked or .info files
        // are deleted too.
        var sFiles = Directory.GetFiles( _directory );
        if ( sFiles.Length > 0 )
        {
          for ( var i = 0; i < sFiles.Length; i++ )
          {
            var OFile = new FileInfo( sFiles[ i ] );
            if ( OFile.Name == AppCore.GetLastSNRFileName() )
              continue;
            if ( OFile.Extension == _locked_ext || OFile.Extension == _info_ext )
            {
              if ( File.Exists( sFiles[ i ] ) )
                File.Delete( sFiles[ i ] );
            }
          }
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    /// <summary>
    /// Empties the list and deletes every file in the directory except the serial-record file.
    /// </summary>
    public void DeleteAll()
    {
      try
      {
        var oLockedItemsDEL = new List<RequestsManagerElement>();

        foreach ( var OItem in _requestsList )
        {
          oLockedItemsDEL.Add( OItem );
        }

        foreach ( var OItem in oLockedItemsDEL )
          _requestsList.Remove( OItem );

        var sFiles = Directory.GetFiles( _directory );
        if ( sFiles.Length > 0 )
        {
          for ( var i = 0; i < sFiles.Length; i++ )
          {
            var OFile = new FileInfo( sFiles[ i ] );
            if ( OFile.Name == AppCore.GetLastSNRFileName() )
              continue;

            if ( File.Exists( sFiles[ i ] ) )
              File.Delete( sFiles[ i ] );
          }
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    #region Commands will expired

    /// <summary>
    /// Locks each expired request and writes a fixed expiry message into its .info file. Sent is
    /// left unchanged, since GetExpiredList only returns sent items.
    /// </summary>
    public void LockExpired()
    {
      try
      {
        var oExpiredList = GetExpiredList();

        foreach ( var OItem in oExpiredList )
        {
          OItem.Locked = true;

          var sFilename = BuildFileName( OItem.Request.Serial );

          File.Move( sFilename, sFilename + _locked_ext );

          // The first failing move or write stops the loop, so later expired items stay unlocked
          // until the next call.
          TextWriter tw = new StreamWriter( sFilename + _info_ext );
          tw.Write( "Request Expired" );
          tw.Close();
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    /// <summary>
    /// Collects unlocked, sent requests whose dispatch time is older than the expiry interval, in
    /// list order, into a new list.
    /// </summary>
    public List<RequestsManagerElement> GetExpiredList()
    {
      var oReturnList = new List<RequestsManagerElement>();

      try
      {
        foreach ( var OItem in _requestsList )
        {
          if ( OItem.Locked )
            continue;

          if ( !OItem.Sent )
            continue;

          var dtActual = DateTime.Now;
          var dtSend = OItem.DispatchDateTime;
          var tsDif = dtActual - dtSend;

          // Example: if the expiry constant were 60 and a request was dispatched 61 seconds ago,
          // it is expired; at exactly 60 seconds it is not.
          if ( tsDif >
               new TimeSpan( 0, 0, Constants.DEF_COMEXPIRED_SECS ) )
            oReturnList.Add( OItem );
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return oReturnList;
    }

    /// <summary>
    /// Iterates a separate list from GetExpiredList, so DeleteBySerial can remove entries from
    /// _requestsList during the loop.
    /// </summary>
    public void DeleteExpired()
    {
      try
      {
        foreach ( var OItem in GetExpiredList() )
        {
          DeleteBySerial( OItem.Request.Serial );
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
    }

    #endregion

    #endregion

    #region public

    /// <summary>
    /// Returns a new list of the locked entries; the entries themselves are shared with the
    /// manager.
    /// </summary>
    public List<RequestsManagerElement> GetLockedList()
    {
      var oReturnList = new List<RequestsManagerElement>();

      try
      {
        foreach ( var OItem in _requestsList )
        {
          if ( OItem.Locked )
            oReturnList.Add( OItem );
         
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return oReturnList;
    }

    public List<RequestsManagerElement> GetSentList()
    {
      var oReturnList = new List<RequestsManagerElement>();

      try
      {
        foreach ( var OItem in _requestsList )
        {
          if ( OItem.Sent )
            oReturnList.Add( OItem );        
        }
      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return oReturnList;
    }

    /// <summary>
    /// Unlike the other getters, this one returns the internal list itself, so changes a caller
    /// makes to it change the manager's contents.
    /// </summary>
    public List<RequestsManagerElement> GetAll()
    {
            var oReturnList = new List<RequestsManagerElement>();

      try
      {
        oReturnList = _requestsList;

      }
      catch ( Exception Ex )
      {
        AppCore.Log.Add( Ex.Message );
      }
      return oReturnList;
    }

    #endregion
  }
}
