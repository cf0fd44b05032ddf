/*
 * Builds lists of per-file version numbers and checks one list against another. FromFolder walks a
 * directory tree and reads each file's version resource, and FromModules does the same for every
 * module's DLL and XML file. AddFiles and AddFolder append to an existing list. CompareTo looks up
 * each entry of another list by file name in this one and logs one event-log line per file.
 */
using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Core.General
{
	
	[Serializable]
	public class VersionList : IComparable
	{
		/// <summary>
		/// Holds VersionDetail entries; names may repeat, and lookups take the first match.
		/// </summary>
		private ArrayList versions = new ArrayList();
		
		public VersionList()
			
		{}
		
		public ArrayList Versions
		{
			get
			{
				return versions;
			}
		}

		/// <summary>
		/// Returns 0 when every entry of the argument list has a same-named entry here that it does
		/// not compare greater than, and -1 otherwise, never a positive value. Entries found only
		/// in this list are not checked, and an empty argument list gives 0.
		/// </summary>
		public int CompareTo( object obj )
		{
			if( !( obj is VersionList ) )throw new ArgumentException();

			VersionList clientVersions	= obj as VersionList;
			bool resultGood				= true;

			foreach( VersionDetail versionDetail in clientVersions.Versions )
			{
				try
				{
					if( versionDetail.CompareTo( GetVersion( versionDetail.assemblyName ) ) > 0 )
					{
						EventLog.WriteEntry( "OmegaServer", versionDetail.assemblyName + " out of date" );
						resultGood = false;
					}
					else
					{
						EventLog.WriteEntry( "OmegaServer", versionDetail.assemblyName + " in date" );
					}
				}
				catch( ArgumentOutOfRangeException )
				{
					// A name missing from this list counts as out of date; GetVersion reports that
					// case with this exception type.
					resultGood = false;
					EventLog.WriteEntry( "OmegaServer", versionDetail.assemblyName + " out of date" );
				}
			}

			if( resultGood )
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// Linear search with an exact, case-sensitive name match that throws instead of returning
		/// null.
		/// </summary>
		internal VersionDetail GetVersion( string assemblyName )
		{
			foreach( VersionDetail thisDetail in versions )
			{
				if( thisDetail.assemblyName == assemblyName )
				{
					return thisDetail;
				}
			}

			throw new ArgumentOutOfRangeException( "assemblyName", assemblyName, "Version detail could not be found for " + assemblyName );
		}

		private static void GetFiles( string path, ArrayList fileList )
		{
			string[] files		= Directory.GetFiles( path );

			foreach( string file in files )
				fileList.Add( file );

			string[] dirs		= Directory.GetDirectories( path );

			foreach( string dir in dirs )
			{
				// The path left after removing the parent path is tested, and directories where it
				// starts with a dot are not entered.
				string testDir = dir.Replace( path, "" );
                
				if( testDir.Substring( 0, 1 ) != "." )
					GetFiles( dir, fileList );
			}
		}

		/// <summary>
		/// Adds only files directly inside the folder, without recursion.
		/// </summary>
		public void AddFiles( string path )
		{
			string[] files		= Directory.GetFiles( path );

			foreach( string   file in files )
			{
				VersionDetail detail = VersionDetail.FromFile( file );
				Versions.Add( detail );
			}
		}

		public void AddFolder( string path )
		{
			// Unlike AddFiles this recurses into subfolders, and names already present are not
			// removed.
			VersionList serverFiles		= FromFolder( path );

			foreach( VersionDetail fileFromServer in serverFiles.Versions )
			{
				Versions.Add( fileFromServer );
			}
		}

		public static VersionList FromFolder( string path )
		{
			VersionList ret				= new VersionList();
			string[] files				= Directory.GetDirectories( path );
			ArrayList allFiles			= new ArrayList();

			GetFiles( path, allFiles );

			foreach( string thisFile in allFiles )	
			{

				FileVersionInfo		theInfo			= FileVersionInfo.GetVersionInfo( thisFile );
				VersionDetail detail = new VersionDetail();
				detail.assemblyName		= Path.GetFileName( theInfo.FileName );
				detail.major			= theInfo.FileMajorPart;
				detail.minor			= theInfo.FileMinorPart;
				detail.build			= theInfo.FileBuildPart;
				detail.revision			= theInfo.FilePrivatePart;
				ret.Versions.Add( detail );
			}

			return ret;
		}

		public static VersionList FromModules()
		{
			VersionList ret		= new VersionList();

			// Each module adds two entries, its DLL first and then its XML file.
			foreach( ModuleInfo thisModule in Managers.ModuleInventory.Modules )
			{
				FileVersionInfo		theInfo			= FileVersionInfo.GetVersionInfo( thisModule.ModuleDLLPath );
				VersionDetail detail = new VersionDetail();
				detail.assemblyName		= Path.GetFileName( theInfo.FileName );
				detail.major			= theInfo.FileMajorPart;
				detail.minor			= theInfo.FileMinorPart;
				detail.build			= theInfo.FileBuildPart;
				detail.revision			= theInfo.FilePrivatePart;
				ret.Versions.Add( detail );

				theInfo				= FileVersionInfo.GetVersionInfo( thisModule.ModuleXMLPath );
				detail = new VersionDetail();
				detail.assemblyName		= Path.GetFileName( theInfo.FileName );
				detail.major			= theInfo.FileMajorPart;
				detail.minor			= theInfo.FileMinorPart;
				detail.build			= theInfo.FileBuildPart;
				detail.revision			= theInfo.FilePrivatePart;
				ret.Versions.Add( detail );
			}

			return ret;
		}
	}
}
