/*
 * Keeps bons on disk as XML so they can be rebuilt after a restart. Each open bon has a folder
 * under the open-bon directory with BonData.xml, an Orders folder for its order and cancel lists,
 * and a Commands folder that receives each batch of new commands between full snapshots.
 * BackupBonDataWorker writes a snapshot, keeps _OLD copies until the new files exist, empties
 * Commands and moves closed bons to a per-day archive. Restoring reads each file with a fallback
 * to its _OLD copy and then replays the saved commands, while static fields feed the serializer's
 * static builder callbacks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.Runtime.Serialization;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace GALVONIA.POS.BusinessLayer.BonPersistor
{
	/// <summary>
	/// Paths are joined with backslashes, so the folder layout assumes Windows-style separators.
	/// </summary>
	public class FileBonPersistor : IBonPersistor
	{
		/// <summary>
		/// Snapshot file name; the _OLD name holds the previous snapshot while a new one is written
		/// and is read when the current one yields nothing.
		/// </summary>
		private const string BON_DATA_FILE_NAME = "BonData.xml";
		private const string BON_DATA_OLD_FILE_NAME = "BonData_OLD.xml";

		/// <summary>
		/// Static because RestoreInstanceBuilder and RestorePrimKeyInstanceBuilder are static
		/// callbacks given to the serializer; they are shared by every instance and set by
		/// RestoreBonData, or by RestoreBon when still null.
		/// </summary>
		private static IDataBuilder _restoreDataBuilder = null;
		private static IMasterData _restoreMasterData = null;
		/// <summary>
		/// Bons restored so far, keyed by ID; the primary-key callback resolves bon references
		/// inside commands from here, so only bons already restored can be found.
		/// </summary>
		private static IDictionary<object, IBon> _restoredBons = null;

		private IMasterData _masterData;
		private IDataBuilder _dataBuilder;
		private FastZip _fastZip;

		private string	_openBonDir = "";
		private string	_bonArchiveDir = "";
		private Random _rand = new Random();
		private int _backupsInProgress = 0;

		/// <summary>
		/// Both directories are created if missing, so the path helpers below only ever create
		/// subfolders.
		/// </summary>
		internal FileBonPersistor(string openBonDir, string bonArchiveDir, IMasterData masterData, IDataBuilder dataBuilder)
		{
			// check whether the given path exist and create a new directory,
			// if the do not exist.
			if ( ! Directory.Exists(openBonDir) )
				Directory.CreateDirectory(openBonDir);
			if ( ! Directory.Exists(bonArchiveDir) )
				Directory.CreateDirectory(bonArchiveDir);
			
			_openBonDir		= openBonDir;
			_bonArchiveDir	= bonArchiveDir;
			_masterData		= masterData;
			_dataBuilder	= dataBuilder;
			_fastZip		= new FastZip();
		}


		#region Implementation of IBonPersistor
		/// <summary>
		/// Writes a full snapshot at once through BackupBonData on the calling thread.
		/// </summary>
		public virtual void PersistBon(IBon bon, bool useThread)
		{
			BackupBonData(bon, false);
		}
		#endregion

		/// <summary>
		/// Moves a bon folder into a folder named after today's date in ddMMyy form, replacing any
		/// folder for the same bon ID. The first call on a day also zips the day folder from
		/// exactly eight days earlier, so a day is zipped only if a new day folder is created
		/// exactly eight days later.
		/// </summary>
		protected virtual void MoveBonToArchive(IBon bon, string currentBackupPath)
		{
			// Archiv Ordner prüfen
			string dayDir =  this._bonArchiveDir + @"\" + DateTime.Today.ToString("ddMMyy");
			if ( ! System.IO.Directory.Exists(dayDir) )
			{
				// wenn das Archiv noch nicht existiert, muß zuerst das Archiv von vor acht Tagen
				// zip archiviert werden...
				string twoDaysAgoDir =  this._bonArchiveDir + @"\" + DateTime.Today.Subtract(new TimeSpan(8, 0, 0, 0)).ToString("ddMMyy");
				if ( System.IO.Directory.Exists(twoDaysAgoDir) )
				{
					// Zips the folder recursively into a sibling .zip with an empty file filter,
					// then deletes the unpacked folder.
					_fastZip.CreateZip(twoDaysAgoDir+".zip", twoDaysAgoDir, true, "");
					Directory.Delete(twoDaysAgoDir, true);
				}
				System.IO.Directory.CreateDirectory(dayDir);
			}

			// create target path
			string targetDir = dayDir + @"\" + bon.ID.ToString();

			// if the target already exist, delete it...!
			if ( Directory.Exists(targetDir) )
			{
				// absichern!
				Debug.Assert(targetDir != @"\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"C:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"c:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"D:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"d:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"E:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"e:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"F:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"f:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"G:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");
				Debug.Assert(targetDir != @"g:\", "ACHTUNG: Der Pfad "+targetDir+" soll rekursiv gelöscht werden!!!!");

				// The asserts above stop debug builds before a bare drive root is deleted
				// recursively; the old folder is removed because Directory.Move throws when the
				// target exists.
				Directory.Delete(targetDir, true);
			}

			// move the bons path to the archiv
			Directory.Move(currentBackupPath, targetDir);
		}

		#region Implementation of IBonPersistor
		/// <summary>
		/// Writes one batch of commands as its own XML file in the bon's Commands folder; an empty
		/// array writes nothing. The name is a yyyy-MM-dd HHmmss timestamp plus the tick count and
		/// a random number, so batches in the same second still get distinct files. RestoreCommands
		/// replays these files and the next snapshot clears them.
		/// </summary>
		public virtual void PersistNewBonCommands(IBon bon, ICommand[] newCommands)
		{
			if ( newCommands.Length > 0 )
			{
				StringBuilder targetPath = new StringBuilder(64);
				targetPath.Append(GetBonCommandsPath(bon));
				targetPath.Append("\\");
				targetPath.Append(DateTime.Now.ToString("yyyy-MM-dd HHmmss"));
				targetPath.Append(" ");
				targetPath.Append(Environment.TickCount.ToString());
				targetPath.Append(" ");
				// Random is not thread-safe, so the shared instance is locked.
				lock (_rand)
				{
					targetPath.Append(_rand.Next().ToString());
				}
				targetPath.Append(".xml");

				ObjectSerializer serializer = new ObjectSerializer();

				// Locking this serializes the write with BackupBonDataWorker, whose Synchronized
				// attribute takes the same lock, so a snapshot cannot move the Commands folder
				// during the write.
				lock (this)
				{
					using ( Stream stream = new StreamWriter(targetPath.ToString()).BaseStream )
					{
						serializer.Serialize(stream, newCommands);
						stream.Close();
					}
				}
			}
		}
		
		public virtual IEnumerable<IBon> RestoreOpenBons()
		{
			return RestoreBonData(_dataBuilder, _masterData);
		}

		/// <summary>
		/// Returns full paths of all archived bon folders, found two levels deep as archive, day,
		/// bon; zipped days are not listed because only directories are scanned.
		/// </summary>
		public string[] GetArchivedBons()
		{
			try
			{
				LinkedList<string> archiveList = new LinkedList<string>();

				string[] dayDirs = System.IO.Directory.GetDirectories(_bonArchiveDir);
				foreach ( string dayDir in dayDirs )
				{
					string[] bonDirs = Directory.GetDirectories(dayDir);
					foreach ( string bonDir in bonDirs )
						archiveList.AddLast(bonDir);
				}

				dayDirs = new string[archiveList.Count];
				archiveList.CopyTo(dayDirs, 0);

				return dayDirs;
			}
			catch ( Exception ex )
			{
				throw ex;
			}
		}

		/// <summary>
		/// Reads one bon folder: the snapshot with its BonData_OLD.xml fallback, then orders and
		/// commands for a DefaultBonImpl. The static restore fields are filled from this instance
		/// only when still null, so a call outside RestoreBonData still has builders and a
		/// dictionary.
		/// </summary>
		public IBon RestoreBon(string bonPath)
		{
			if ( _restoreDataBuilder == null )
				_restoreDataBuilder = this._dataBuilder;
			if ( _restoreMasterData == null )
				_restoreMasterData = this._masterData;
			if ( _restoredBons == null )
				_restoredBons = new Dictionary<object, IBon>();

			string bonDataPath		= bonPath + @"\" + BON_DATA_FILE_NAME;
			string bonDataOldPath	= bonPath + @"\" + BON_DATA_OLD_FILE_NAME;

			// read the persisted bon
			bool oldUsed = false;
			IBon newBon = this.RestoreObject(bonDataPath, bonDataOldPath, out oldUsed) as IBon;
			if ( newBon != null )
			{
				// Registered before its orders and commands are restored so that commands
				// referring to this bon by key resolve to this instance.
				if ( ! _restoredBons.ContainsKey(newBon.ID) )
					_restoredBons.Add(newBon.ID, newBon);

				if ( newBon is DefaultBonImpl )
					RestoreOrders((DefaultBonImpl)newBon, bonPath);
			}

			return newBon;
		}

		#endregion

		// internal -------------------------------
		protected string GetBonPath(IBon bon)
		{
			// The bon's folder is named by its ID and created if needed; the Orders and Commands
			// helpers build on it and also create their folders as a side effect.
			string path = this._openBonDir + @"\" + bon.ID.ToString();
			if ( ! Directory.Exists(path) )
				Directory.CreateDirectory(path);
			return path;
		}

		protected string GetBonOrdersPath(IBon bon)
		{
			string path = GetBonPath(bon) + @"\Orders";
			if ( ! Directory.Exists(path) )
				Directory.CreateDirectory(path);
			return path;
		}

		protected string GetBonOrdersPath(string bonPath)
		{
			string path = bonPath + @"\Orders";
			if ( ! Directory.Exists(path) )
				Directory.CreateDirectory(path);
			return path;
		}

		protected string GetBonCommandsPath(IBon bon)
		{
			string path = GetBonPath(bon) + @"\Commands";
			if ( ! Directory.Exists(path) )
				Directory.CreateDirectory(path);
			return path;
		}
		
		protected string GetBonCommandsPath(string bonPath)
		{
			string path = bonPath + @"\Commands";
			if ( ! Directory.Exists(path) )
				Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// Runs the snapshot write synchronously and returns the bon's open folder path.
		/// </summary>
		public string BackupBonData(IBon bon, bool useThread)
		{
			BackupBonDataWorker(bon);
			return GetBonPath(bon);
		}

		/// <summary>
		/// Synchronized locks this instance for the whole call, so snapshots run one at a time and
		/// exclude PersistNewBonCommands. Only DefaultBonImpl is accepted, anything else throws.
		/// Nothing is written unless IsModified is set, but a closed bon whose snapshot exists is
		/// archived either way.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void BackupBonDataWorker(object state)
		{
			if ( state is DefaultBonImpl )
			{
				DefaultBonImpl bon = (DefaultBonImpl)state;
				try
				{
					if ( bon.IsModified )
					{
						// doppelt gesichert...
						string pathNormal		= GetBonPath(bon) + @"\" + BON_DATA_FILE_NAME;
						string pathOld			= GetBonPath(bon) + @"\" + BON_DATA_OLD_FILE_NAME;
						string pathPersCmds		= GetBonCommandsPath(bon);
						string pathPersCmdsOld	= GetBonCommandsPath(bon) + "_OLD";
						string pathOrders		= GetBonOrdersPath(bon);
						string pathOrdersOld	= GetBonOrdersPath(bon) + "_OLD";

						ObjectSerializer serializer = new ObjectSerializer();

						lock (bon)
						{
							// The previous snapshot becomes BonData_OLD.xml until the new one is
							// complete, leaving a readable copy for RestoreObject. A leftover _OLD
							// file is renamed with ERROR and a timestamp, since File.Move throws
							// when the target exists.
							if ( File.Exists(pathNormal) && bon.IsModified )
							{
								if ( File.Exists(pathOld) )
									File.Move(pathOld, pathOld + "ERROR" + DateTime.Now.ToString("yyyy-MM-dd HHmmss"));
								File.Move(pathNormal, pathOld);
							}
							using ( Stream stream = new StreamWriter(pathNormal).BaseStream )
							{
								serializer.Serialize(stream, bon);
								stream.Close();
							}
							// The new snapshot is complete, so the backup copy is dropped.
							if ( File.Exists(pathOld) )
								File.Delete(pathOld);

							// Orders and Commands follow the same pattern: the current folder
							// becomes _OLD and an empty one is created. Emptying Commands keeps
							// replay from applying commands twice, since their effect is now in
							// the snapshot.
							if ( Directory.Exists(pathOrders) )
							{
								if ( Directory.Exists(pathOrdersOld) )
									Directory.Move(pathOrdersOld, pathOrdersOld + "ERROR" + DateTime.Now.ToString("yyyy-MM-dd HHmmss"));
								Directory.Move(pathOrders, pathOrdersOld);
							}
							Directory.CreateDirectory(pathOrders);

							if ( Directory.Exists(pathPersCmdsOld) )
								Directory.Move(pathPersCmdsOld, pathPersCmdsOld + "ERROR" + DateTime.Now.ToString("yyyy-MM-dd HHmmss"));
							Directory.Move(pathPersCmds, pathPersCmdsOld);
							Directory.CreateDirectory(pathPersCmds);

							// save the order list
							if (bon.OrdersList.Count > 0) 
							{
								// Empty lists produce no file, so RestoreOrders leaves the bon's
								// lists as the snapshot restored them.
								using ( Stream stream = new StreamWriter(pathOrders + "\\ORDERS.xml").BaseStream ) 
								{
									// The list is locked while serializing because
									// AddOrderToBonCommand adds to it under the same lock.
									lock (bon.OrdersList)
									{
										serializer.Serialize(stream, bon.OrdersList);
									}
									stream.Close();
								}
							}

							// save the order cancel list
							if ( bon.CancelList.Count > 0 ) 
							{
								using ( Stream stream = new StreamWriter(pathOrders + "\\ORDER_CANCELs.xml").BaseStream ) 
								{
									lock (bon.CancelList)
									{
										serializer.Serialize(stream, bon.CancelList);
									}
									stream.Close();
								}
							}

							// The _OLD folders are deleted only after all new files exist; if they
							// survive a failure, RestoreOrders reads them and replays
							// Commands_OLD.
							if ( Directory.Exists(pathOrdersOld) )
								Directory.Delete(pathOrdersOld, true);
							if ( Directory.Exists(pathPersCmdsOld) )
								Directory.Delete(pathPersCmdsOld, true);
						}
						// Cleared so the next call writes nothing until another change sets the
						// flag.
						bon.IsModified = false;
					}
				}
				catch ( Exception ex )
				{
					Debug.Assert(false, ex.ToString());
					throw;
				}
				
				string openBonPath = this._openBonDir + @"\" + bon.ID.ToString();
				// A bon that is no longer open moves to the archive, but only once a snapshot file
				// exists in its open folder.
				if ( !bon.IsOpen && File.Exists(openBonPath + @"\" + BON_DATA_FILE_NAME) )
				{
					MoveBonToArchive(bon, GetBonPath(bon));
				}
			}
			else
				throw new Exception("Only objects derived from GALVONIA.POS.BusinessLayer.DefaultBonImpl can be used with the used bon persistor.");
		}

		/// <summary>
		/// Rebuilds every bon folder in the open-bon directory in the order GetDirectories returns
		/// them. The static restore fields are overwritten and the dictionary is created anew,
		/// sized to the folder count. Returns the collected bons, or null when the directory does
		/// not exist.
		/// </summary>
		protected IEnumerable<IBon> RestoreBonData(IDataBuilder dataBuilder, IMasterData masterData)
		{
			// Diese statischen Referenzen zu setzen ist als Workaround gedacht,
			// um eine für den ObjektSerializer leicht zu handhabende Methodenstruktur 
			// zu erhalten.
			_restoreDataBuilder = dataBuilder;
			_restoreMasterData = masterData;

			try 
			{
				if ( Directory.Exists(_openBonDir) )
				{
					// ach.. wie häßlich, ach... wie textlastig....!!!
					string[] bonDirs = Directory.GetDirectories(_openBonDir);
					_restoredBons = new Dictionary<object, IBon>(bonDirs.Length);

					foreach ( string bonPath in bonDirs )
					{
						IBon newBon = RestoreBon(bonPath);
						if ( newBon != null )
						{
							// On duplicate IDs the first bon restored is kept.
							if ( ! _restoredBons.ContainsKey(newBon.ID) )
							{
								_restoredBons.Add(newBon.ID, newBon);
							}
						}
					}

					return _restoredBons.Values;
				}
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Debug.Assert(false, ex.ToString());
				throw ex;
			}
			return null;
		}

		/// <summary>
		/// Deserializes one file, falling back to pathOld when the main file is missing, fails to
		/// read or yields null. Exceptions from both reads are caught, so a failed read returns
		/// null. oldUsed is true whenever the old file was opened, even if that read also failed;
		/// an empty pathOld turns the fallback off.
		/// </summary>
		protected object RestoreObject(string pathNormal, string pathOld, out bool oldUsed)
		{
			oldUsed = false;
			object theObj = null;
			ObjectSerializer serializer = new ObjectSerializer();

			// Both callbacks are static and read the static restore fields, which must therefore
			// be set before deserializing.
			ObjectSerializer.InstanceBuilderDelegate builder = 
				new ObjectSerializer.InstanceBuilderDelegate(RestoreInstanceBuilder);
			ObjectSerializer.PrimKeyInstanceBuilderDelegate primKeyBuilder = 
				new ObjectSerializer.PrimKeyInstanceBuilderDelegate(RestorePrimKeyInstanceBuilder);

			Stream stream;
			Exception ex1 = null;
			try 
			{
				if ( File.Exists(pathNormal) )
				{
					using ( stream = new StreamReader(pathNormal).BaseStream )
					{
						theObj = serializer.DeSerialize(stream, builder, primKeyBuilder);
						stream.Close();
					}
				}
			} 
			catch ( Exception ex ) 
			{
				ex1 = ex;
			}

			if ( pathOld != "" )
			{
				try
				{
					if ( theObj == null )
					{
						if ( File.Exists(pathOld) )
						{
							oldUsed = true;
							using ( stream = new StreamReader(pathOld).BaseStream )
							{
								theObj = serializer.DeSerialize(stream, builder, primKeyBuilder);
								stream.Close();
							}
						}
					}
				}
				catch ( Exception ex ) 
				{
					ex1 = ex;
				}
			}
			return theObj;
		}

		/// <summary>
		/// The data builder gets the first chance to create the object; the serializer's default
		/// builder is used when it returns null.
		/// </summary>
		protected static object RestoreInstanceBuilder(System.Type t, StringDictionary attributes)
		{
			object retVal = null;

			System.Diagnostics.Debug.WriteLine("FileBonPersistor.RestoreInstanceBuilder - building type " + t.Name);

			retVal = _restoreDataBuilder.CreateDataObject(t);
			if ( retVal == null )
				retVal = ObjectSerializer.DefaultInstanceBuilder(t, attributes);
			
			return retVal;
		}

		protected static object RestorePrimKeyInstanceBuilder(Type t, object key, StringDictionary attributes)
		{
			// vergleiche in der orbit dokumentation....
			if ( typeof(IBon).IsAssignableFrom(t) && _restoredBons != null )
			{
				// vergleiche in der orbit dokumentation....
				int id = 0;
				// A bon key arrives as a string or an int and becomes an int, for example "17"
				// gives 17; any other key type leaves id at 0.
				if ( key is string )
					id = int.Parse((string)key);
				else if ( key is int )
					id = (int)key;
				// The lookup uses a boxed int, so it matches only bons whose ID is an int of that
				// value; a missing key throws KeyNotFoundException.
				return _restoredBons[id];
			}
			// All other types, and bons when no restore dictionary exists, are resolved by the
			// master data's Get.
			return _restoreMasterData.Get(t, key);
		}

		/// <param name="defbon">Die Bon instanz, die die Orders enthalten soll.</param>
		internal void RestoreOrders(DefaultBonImpl defbon)
		{
			RestoreOrders(defbon, GetBonPath(defbon));
		}

		/// <summary>
		/// Restores the order and cancel lists, then replays commands. If either list was read from
		/// Orders_OLD, Commands_OLD is replayed first, allowing add-order commands only when the
		/// orders list was old and cancel commands only when the cancel list was old. The current
		/// Commands folder is then replayed with both kinds allowed.
		/// </summary>
		internal void RestoreOrders(DefaultBonImpl defbon, string bonPath)
		{
			// GetBonOrdersPath creates the Orders folder if missing; the _OLD paths append to that
			// folder name, giving Orders_OLD\ORDERS.xml.
			string orderPath			= GetBonOrdersPath(bonPath) + @"\ORDERS.xml";
			string orderPathOld			= GetBonOrdersPath(bonPath) + @"_OLD\ORDERS.xml";
			string orderCancelPath		= GetBonOrdersPath(bonPath) + @"\ORDER_CANCELs.xml";
			string orderCancelPathOld	= GetBonOrdersPath(bonPath) + @"_OLD\ORDER_CANCELs.xml";
			
			bool oldUsed = false;
			List<IOrder> orderList = this.RestoreObject(orderPath, orderPathOld, out oldUsed) as List<IOrder>;

			bool oldCancelUsed = false;
			List<IOrder> cancelList = this.RestoreObject(orderCancelPath, orderCancelPathOld, out oldCancelUsed) as List<IOrder>;

			if ( orderList != null )
				defbon.OrdersList = orderList;

			if ( cancelList != null )
				defbon.CancelList = cancelList;

            string pathPersCmdsOld = GetBonCommandsPath(bonPath) + "_OLD";
			if ( oldUsed || oldCancelUsed )
				RestoreCommands(defbon, pathPersCmdsOld, oldUsed, oldCancelUsed);

            string pathPersCmds = GetBonCommandsPath(bonPath);
            RestoreCommands(defbon, pathPersCmds, true, true);
		}

        /// <summary>
        /// Replays each command file in the folder through ExecuteCommand, in the order
        /// Directory.GetFiles returns them, reading each without fallback. A failing command skips
        /// the rest of its file but not later files, and failures only trip debug asserts. A
        /// missing folder throws from GetFiles.
        /// </summary>
        internal void RestoreCommands(DefaultBonImpl defbon, string pathCommands, bool allowAddOrder, bool allowCancelOrder)
        {
            string[] cmdFiles = Directory.GetFiles(pathCommands);
            foreach (string file in cmdFiles)
            {
                try
                {
                    bool oldUsed = false;
                    ICommand[] restoredCommands = this.RestoreObject(file, String.Empty, out oldUsed) as ICommand[];
                    if (restoredCommands != null)
                    {
                        try
                        {
                            foreach (ICommand command in restoredCommands)
                            {
                                // Add or cancel commands are skipped when their list was not taken
                                // from Orders_OLD.
                                if ((command is AddOrderToBonCommand && !allowAddOrder) ||
                                    (command is CancelOrderFromBonCommand && !allowCancelOrder))
                                    continue;
                                defbon.ExecuteCommand(command);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.Assert(false, ex.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.Assert(false, ex.ToString());
                }
            }
        }
	}
}
