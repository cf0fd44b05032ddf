/*
 * Loads plugin modules by name and shows their screens in one application panel. Assemblies are
 * cached in a static table by module name, forms per instance under "Module:Form" and screens
 * under "Module.Screen". A screen is shown by creating or reusing a form, taking one of its panel
 * fields and moving it into ApplicationPanel, which must be set first. Signal broadcasts a code to
 * every module and then to the Signalled event, and named refresh linkages let callers run
 * handlers others registered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Xml.XPath;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core.General;

namespace Renlabex.Omega.Core
{
public class ModuleManager
{		

	#region Private Fields

	/// <summary>
	/// One multicast handler per linkage name; a name keeps its key with a null value once its last
	/// handler is removed.
	/// </summary>
	private Dictionary<string, SimpleEventHandler >		refreshLinkages		= new Dictionary<string,SimpleEventHandler>();
	private Dictionary<string, OmegaScreen>				screenPanels		= new Dictionary<string,OmegaScreen>();
	/// <summary>
	/// Forms keyed "Module:Form", filled by GetModuleForm and emptied by RemoveCachedForm and
	/// Reset.
	/// </summary>
	private Hashtable		ModuleForms		= new Hashtable();
	private string			currentScreenRef	= "";
	private bool			screenLocked		= false;
	private string			screenLockMessage	= "";
	private ModuleInfo		currentModule		= null;
	private Panel			applicationPanel;

	#endregion

	#region Public Properties

	/// <summary>
	/// GoBack expects entries of the form "Module:Screen", with the screen currently shown on top.
	/// </summary>
	public Stack			ScreenStack = new Stack();
	private ModuleClassCollection	modules = new ModuleClassCollection();

	/// <summary>
	/// Static, so every ModuleManager instance shares the loaded assemblies.
	/// </summary>
	private static Hashtable moduleAssemblies = new Hashtable();

	public void RemoveRefreshLinkage( string linkageName, SimpleEventHandler theDelegate	)
	{
		if( refreshLinkages.ContainsKey( linkageName ) )
		{
			SimpleEventHandler theMethod = refreshLinkages[linkageName];
			theMethod -= theDelegate;
			refreshLinkages[linkageName] = theMethod;
		}
	}

	/// <summary>
	/// Registering the same delegate twice makes it run twice per refresh.
	/// </summary>
	public void RegisterRefreshLinkage( string linkageName, SimpleEventHandler theDelegate )
	{
		if( refreshLinkages.ContainsKey( linkageName ) )
		{
			SimpleEventHandler theMethod = refreshLinkages[linkageName];
			theMethod += theDelegate;
			refreshLinkages[linkageName] = theMethod;
		}
		else
		{
			refreshLinkages[linkageName] = theDelegate;
		}
	}

	/// <summary>
	/// Unknown names, and names whose handlers were all removed, do nothing.
	/// </summary>
	public void RefreshData( string linkageName )
	{
		if( refreshLinkages.ContainsKey( linkageName ) )
		{
			SimpleEventHandler theMethod = refreshLinkages[linkageName];
			if( theMethod != null )
				theMethod();
		}
	}

	/// <summary>
	/// Removes from every refresh linkage the handlers declared in the module's assembly.
	/// </summary>
	public void UnregisterAllModuleLinks( RenlabexModule module )
	{
		// The keys are copied because RemoveRefreshLinkage writes back into the dictionary while
		// the loop runs; the invocation list is a separate array, so removing handlers inside the
		// inner loop is allowed.
		foreach( string linkageName in new List<string>( refreshLinkages.Keys ) )
		{
			if( refreshLinkages[linkageName] == null )
				continue;
			foreach( Delegate handler in refreshLinkages[linkageName].GetInvocationList() )
				if( handler.Method.DeclaringType.Assembly == module.GetType().Assembly )
					RemoveRefreshLinkage( linkageName, (SimpleEventHandler)handler );
		}
	}

	/// <summary>
	/// Tells the modules and listeners that a module was started or stopped.
	/// </summary>
	public void ModuleStatusChanged( RenlabexModule module )
	{
		Signal( "moduleStatusChanged", module );
	}

	/// <summary>
	/// The name under which the module's assembly was loaded, or null.
	/// </summary>
	public string GetName( RenlabexModule module )
	{
		// Compares by reference against each cached assembly, so only modules loaded through
		// GetModuleAssembly are found.
		foreach( DictionaryEntry entry in moduleAssemblies )
			if( entry.Value == (object)module.GetType().Assembly )
				return entry.Key.ToString();
		return null;
	}

	/// <summary>
	/// Hashtable of all the assemblies that have been loaded into memory by Omega.NET.
	/// The key is the name of the module.
	/// </summary>
	public static Hashtable ModuleAssemblies
	{
		get
		{
			return ModuleManager.moduleAssemblies;
		}
	}

	#region Eventing

	/// <summary>
	/// Raised by Signal after all modules; with several handlers only the last one's return value
	/// reaches Signal.
	/// </summary>
	public event ModuleSignalEventHandler Signalled;
	
	#endregion

	public string CurrentScreenRef
	{
		get
		{
			return currentScreenRef;
		}
	}

	/// <summary>
	/// Also set and cleared by the LockScreen and UnLockScreen signals; LaunchScreen refuses to
	/// leave the screen while it is true.
	/// </summary>
	public bool ScreenLocked
	{
		get
		{
			return screenLocked;
		}
		set
		{
			screenLocked = value;
		}
	}

	public string ScreenLockMessage
	{
		get
		{
			return screenLockMessage;
		}
		set
		{
			screenLockMessage = value;
		}
	}

	public Dictionary<string, OmegaScreen>		ScreenPanels
	{
		get
		{
			return screenPanels;
		}
	}

	public ModuleClassCollection Modules
	{
		get
		{
			return modules;
		}
	}

	public ModuleInfo CurrentModule
	{
		get
		{
			return currentModule;
		}
	}

	public Panel ApplicationPanel
	{
		get
		{
			return applicationPanel;
		}
		set
		{
			applicationPanel = value;
		}
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Lock codes are handled before the broadcast, so modules already see the new state. The
	/// result is the last non-null module reply in Hashtable order, replaced by the event's reply
	/// when that is non-null; replies "a", null, "b" and a null event reply give "b".
	/// </summary>
	public object Signal( string SignalCode, object SignalData )
	{
		if( SignalCode == "LockScreen" )
		{
			screenLocked = true;

			// A null payload locks with an empty message, which TestScreenLock replaces with a
			// default text.
			if( SignalData != null )
				screenLockMessage = SignalData.ToString();
			else
				screenLockMessage = "";
		}

		if( SignalCode == "UnLockScreen" )
		{
			screenLocked = false;
			screenLockMessage = "";
		}

		object result = null;
		foreach( IModule theModule in modules )
		{
			object ret = theModule.Signal( SignalCode, SignalData );
			if( ret != null )
				result = ret;
		}
		
		if( Signalled != null )
		{
			object internalSignalResult = Signalled( SignalCode, SignalData );
			if( internalSignalResult != null )
				result = internalSignalResult;
		}

		return result;
	}

	/// <summary>
	/// Invokes a public parameterless method found by name on the object's runtime type.
	/// </summary>
	public void CallMethod( object Target, string MethodName )
	{
		Type theType = Target.GetType();

		MethodInfo theMethodInfo = theType.GetMethod( MethodName );
		theMethodInfo.Invoke( Target, new object[] {} );
	}

	/// <summary>
	/// Accepts "Module.Form.Method", or "Form.Method" for the current module;
	/// "Sales.frmOrders.Refresh" calls Refresh on the cached frmOrders form of module Sales,
	/// creating the form if needed.
	/// </summary>
	public void CallMethod( string MethodName )
	{
		string[] spec = MethodName.Split( '.' );
		string theModule;
		string theForm;
		string theMethod;

		if( spec.Length == 3 )
		{
			theModule = spec[0];
			theForm = spec[1];
			theMethod = spec[2];
		}
		else
		{
			theModule = currentModule.Name;
			theForm = spec[0];
			theMethod = spec[1];
		}

		Assembly theAssembly = GetModuleAssembly( theModule );
		Form form = GetModuleForm( theModule, theForm );

		CallMethod( form, theMethod );
	}

	/// <summary>
	/// Needs a public parameterless constructor.
	/// </summary>
	public object  CreateObjectByType( Type	type )
	{
		ConstructorInfo theFormConstructor = type.GetConstructor( Type.EmptyTypes );

		object result = theFormConstructor.Invoke( new object[] {}				);

		return result;
	}

	/// <summary>
	/// This function will try to search every assembly loaded for the specified type. It
	/// is quite slow, but is necessary because it is not always known in which assembly
	/// the type is.
	/// </summary>
	/// <param name="typeName"></param>
	/// <returns></returns>
	public object CreateObjectByTypeName( string typeName )
	{
		// Types are matched by simple name without namespace, and the first match in the domain's
		// assembly order is constructed.
		Assembly[] allAssemblies = AppDomain.CurrentDomain.GetAssemblies();

		for( int i=0; i<allAssemblies.Length; i++ )
		{
			Assembly thisAssembly = allAssemblies[i];

			try
			{
				Type[] arrTypes = thisAssembly.GetTypes();
				for( int j=0; j<arrTypes.Length; j++ )
				{
					Type thisType = arrTypes[j];
					if( thisType.Name == typeName )
					{
						ConstructorInfo theFormConstructor = thisType.GetConstructor( Type.EmptyTypes );

						object result = theFormConstructor.Invoke( new object[] {}				);

						return result;
					}
				}
			}
			catch( ReflectionTypeLoadException )
			{
				// An assembly whose types cannot all be loaded is reported by name and skipped,
				// and the search continues.
				MessageBox.Show( thisAssembly.FullName );
			}
		}

		throw new ArgumentException( "Type " + typeName + " could not be found." );
	}

	/// <summary>
	/// Returns every non-abstract type with an ancestor, not counting itself, whose simple name
	/// equals typeName; for C deriving from B deriving from A, asking for "A" returns B and C
	/// unless abstract. No match gives an empty array.
	/// </summary>
	public Type[] GetTypes( string typeName )
	{
		ArrayList al = new ArrayList();
		Assembly[] allAssemblies = AppDomain.CurrentDomain.GetAssemblies();

		for( int i=0; i<allAssemblies.Length; i++ )
		{
			Assembly thisAssembly = allAssemblies[i];

			try
			{
				Type[] arrTypes = thisAssembly.GetTypes();
				for( int j=0; j<arrTypes.Length; j++ )
				{
					Type thisType = arrTypes[j];
					
					Type t = thisType;
					if( t.IsAbstract )
						continue;
					while( t.BaseType != null )
					{
						if( t.BaseType.Name == typeName )
						{
							al.Add( thisType );
							break;
						}
						t = t.BaseType;
					}
				}
			}
			catch( ReflectionTypeLoadException )
			{
				MessageBox.Show( thisAssembly.FullName );
			}
		}

		Type[] res = new Type[al.Count];
		al.CopyTo( res );

		return res;
	}

	/// <summary>
	/// Returns the assembly for the specified module.
	/// </summary>
	/// <param name="moduleName"></param>
	/// <returns></returns>
	public Assembly GetModuleAssembly( string moduleName )
	{
		// The first request for a name loads the assembly and stores it in the static table, so
		// later requests from any instance get the same Assembly.
		if( ModuleAssemblies.ContainsKey( moduleName ) )
			return ModuleAssemblies[moduleName] as Assembly;
		else
		{
			Assembly moduleAssembly = null;
			// This module is first looked for among assemblies already in the domain; if none
			// matches, it is loaded from its file path as the other modules are.
			if( moduleName == "OmegaAccounts" )
			{
				Assembly[] allAssemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach( Assembly thisAssembly in allAssemblies )
				{
					// If several loaded assemblies match, the last one in the domain's list is
					// used.
					if( thisAssembly.FullName.IndexOf( "OmegaAccountsLibrary" ) != -1 )
						moduleAssembly = thisAssembly;
				}
			}
			if( moduleAssembly == null )
				moduleAssembly = Assembly.LoadFrom( Managers.ModuleInventory.Modules[moduleName].ModuleDLLPath );

			ModuleAssemblies[moduleName] = moduleAssembly;
			return ModuleAssemblies[moduleName] as Assembly;
		}
	}

	#region Private Validation & Functions

	/// <summary>
	/// Shows the lock message and returns false while locked. Only LaunchScreen consults it;
	/// LaunchScreenByReference and CreateScreenPanel do not.
	/// </summary>
	private bool TestScreenLock()
	{
		if( screenLocked )
		{
			string mesg = screenLockMessage;

			if( mesg == "" )
			{
				mesg = "This screen cannot be left until it has been fully processed.";
			}

			MessageBox.Show( mesg, "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information );

			return false;
		}

		return true;
	}

	private string GetHelpFilePath( string helpFile )
	{		
		// This is a normal deployed Omega.NET installation.
		string path = Path.GetDirectoryName( Application.ExecutablePath ) + @"\..\Help\" + helpFile;
		if( File.Exists( path ) )
			return path;

		// Install directory cannot be found, so check to see if the path is in the standard structure
		// relative to the bin folders.
		path = Path.GetDirectoryName( Application.ExecutablePath ) + @"\..\..\..\..\Documentation\Manuals\" + helpFile;
		if( File.Exists( path ) )
			return path;

		throw new FileNotFoundException( "The help file " + helpFile + " could not be found." );
	}

	/// <summary>
	/// The asserts run only in debug builds. A missing help file is reported and nothing opens;
	/// otherwise the page topicId + ".htm" inside the help file is opened.
	/// </summary>
	public void LaunchHelpTopic( string helpFile, string topicId )
	{
		Debug.Assert( !String.IsNullOrEmpty( helpFile ), "!string.IsNullOrEmpty( helpFile )" );
		Debug.Assert( !String.IsNullOrEmpty( topicId ), "!string.IsNullOrEmpty( topicId )" );

		string path;

		try
		{
			path = GetHelpFilePath( helpFile );
		}
		catch( FileNotFoundException )
		{
			MessageBox.Show( "Sorry, the help file " + helpFile + " could not be found. Please contact RENLABEX Technologies to obtain the correct help file.", 
				"Missing Help File", MessageBoxButtons.OK, MessageBoxIcon.Error );
			return;
		}

		Help.ShowHelp( Form.ActiveForm, path, HelpNavigator.Topic, topicId + ".htm" );
	}

	#endregion

	#region Screens

	public Panel GetScreen( string ModuleName, string ScreenName )
	{
		
		return null;
	}

	/// <summary>
	/// Takes the "Module:Form" key; the next GetModuleForm for it builds a fresh form, though
	/// screens cached in ScreenPanels still refer to the old one.
	/// </summary>
	public void  RemoveCachedForm( string cacheRef )
	{
		if( ModuleForms.ContainsKey( cacheRef ) )
		{
			ModuleForms.Remove( cacheRef );
		}
	}

	/// <summary>
	/// Loaded assemblies and module classes survive, so only forms and screens are rebuilt
	/// afterwards.
	/// </summary>
	public void  Reset()
	{
		ModuleForms.Clear();
		screenPanels.Clear();
		ScreenStack.Clear();
		SettingManager.ClearDbSettingsCache();
	}

	public Form LaunchScreenByReference( string reference )
	{
		return LaunchScreenByReference( reference, false );
	}

	/// <summary>
	/// The reference is "Module.FormClass.field", for example "Sales.frmOrders.pnlScreen"; the
	/// named field of the cached or new form supplies the panel, and the form itself is never
	/// shown.
	/// </summary>
	private Form LaunchScreenByReference( string reference, bool noCache )
	{
		// Recorded before the permission check, so it holds the reference even when the launch is
		// refused.
		currentScreenRef		= reference;
		string[] spec			= reference.Split( '.' );
		string moduleName		= spec[0];
		string screenClass		= spec[1];
		string componentName	= spec[2];

		Form theForm			= GetModuleForm( moduleName, screenClass, noCache );
		Panel thePanel			= (Panel) Service.ReturnObjectField( componentName, theForm );

		// Only panels of these two type names are checked; a non-empty SecurityCode must get
		// result code "1000", otherwise the user is told and null is returned before the current
		// screen is touched.
		if( thePanel.GetType().Name == "ScreenPanel" || thePanel.GetType().Name == "MenuScreenPanel" )
		{
			PropertyInfo theProperty = thePanel.GetType().GetProperty( "SecurityCode" );
			object theValue = theProperty.GetValue( thePanel, null );
			if( theValue != null )
			{
				string securityCode = theValue.ToString();
				if( securityCode != null && securityCode != "" )
				{
					if( Managers.SecurityManager.TestPrivilege( securityCode, Managers.CurrentUser, 0 ).Code != "1000" )
					{
						MessageBox.Show( "Sorry you don't have permission to use this feature. Please contact your System Administrator.", 
							"Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
						return null;
					}
				}
			}
		}

		ClearApplicationPanel();

		thePanel.Left		= 0;
		thePanel.Top		= 0;
		thePanel.Width		= Managers.ModuleManager.ApplicationPanel.Width;
		thePanel.Height		= Managers.ModuleManager.ApplicationPanel.Height;

		// Listeners hear screenLaunchedRef while the loading label is still displayed and the new
		// panel is sized but not added, and afterScreenLaunchedRef once it is in place.
		Signal( "screenLaunchedRef", reference );
	
		GC.Collect();

		Managers.ModuleManager.ApplicationPanel.Controls.Clear();
		Managers.ModuleManager.ApplicationPanel.Controls.Add( thePanel );
		thePanel.Focus();

		Signal( "afterScreenLaunchedRef", reference );

		Application.DoEvents();

		return theForm;
	}

	#region Outdated LaunchScreen

	/// <summary>
	/// Looks up the named screen in the module inventory and launches its pnlScreen panel,
	/// unless the current screen is locked.
	/// </summary>
	/// <param name="screenName"></param>
	public Form LaunchScreen( string screenName )
	{
		// The screen's Base property names "Module.FormClass" and ".pnlScreen" is appended;
		// NoCache set to "1" forces a new form instead of the cached one.
		if( !TestScreenLock() )
			return null;

		XmlNode screens = Managers.ModuleInventory.Node.ReturnNodeByType( "Screens" );
		XmlNode screen	= screens.ReturnNodeByName( screenName );

		currentScreenRef = screen.Properties["Base"].ToString();

		if( screen.Properties.ContainsKey( "ModuleButton" ) )
		{
			// ModuleButton is passed on unchanged as the payload of a showNavigationButton signal.
			Signal( "showNavigationButton", screen.Properties["ModuleButton"] );
		}

		bool noCache = false;

		if( screen.Properties.ContainsKey( "NoCache" ) && screen.Properties["NoCache"] == "1" )
			noCache = true;

		return LaunchScreenByReference( currentScreenRef + ".pnlScreen", noCache );
	}

	#endregion

	/// <summary>
	/// DoEvents lets the placeholder paint before the next, possibly slow, form construction.
	/// </summary>
	private void ClearApplicationPanel()
	{
		applicationPanel.Controls.Clear();

		Label loading				= new Label();
		loading.Text				= "Loading....";
		loading.Dock				= DockStyle.Fill;
		loading.TextAlign			= System.Drawing.ContentAlignment.MiddleCenter;

		applicationPanel.Controls.Add( loading );
		Application.DoEvents();
	}

	/// <summary>
	/// A module class is cached in Modules after first use. On a miss, types whose direct base type
	/// is named ModuleInterfaceBase are candidates, the last one wins, and it is built through a
	/// constructor taking one string, the module name.
	/// </summary>
	public IModule GetModuleClass( string ModuleName )
	{
		if( Modules.ContainsKey( ModuleName ) )
		{
			return Modules[ModuleName];
		}
		else
		{
			Assembly theAssembly = GetModuleAssembly( ModuleName );
			Type[] allTypes = theAssembly.GetTypes();
			Type moduleClass = null;
			foreach( Type thisType in allTypes )
			{
				if( thisType.BaseType != null && thisType.BaseType.Name == "ModuleInterfaceBase" )
					moduleClass = thisType;
			}

			if( moduleClass == null )
				throw new ModuleException( "The launching class could not be loaded for module " + ModuleName );

			ConstructorInfo theConstructor = moduleClass.GetConstructor( new [] {Type.GetType( "System.String" )} );
			IModule mod = null;
			mod = (IModule) theConstructor.Invoke( new [] { ModuleName } );
			Modules[ModuleName] = mod;
			return mod;
		}
	}

	#region Static Methods

	public IMethod ReturnMethod( string MethodNameString )
	{
		// The name is looked up in the inventory's Methods node, and every call returns a new
		// instance.
		XmlNode methods = Managers.ModuleInventory.Node.ReturnNodeByType( "Methods" );
		if( !methods.Contains( MethodNameString ) )
			throw new ModuleException( "Method " + MethodNameString + " does not exist!" );

		XmlNode method = methods.ReturnNodeByName( MethodNameString );
        
		// The inventory "Method" entry is "Module.TypeName", where the type name is relative to
		// the Renlabex.Omega namespace.
		MethodNameString			= method.Properties["Method"].ToString();
		// Only the first two dot-separated parts are used: "Sales.PostInvoice" loads type
		// Renlabex.Omega.PostInvoice from module Sales, and further parts are ignored.
		string[] moduleNameAndRest	= MethodNameString.Split( '.' );
		string moduleName			= moduleNameAndRest[0];
		string remainder			= moduleNameAndRest[1];

		Assembly currentAssembly	= GetModuleAssembly( moduleName );
		Type methodType				= currentAssembly.GetType( "Renlabex.Omega." + remainder );
		ConstructorInfo constr		= methodType.GetConstructor( Type.EmptyTypes );
		IMethod cMethod				= constr.Invoke( null ) as IMethod;
		
		return cMethod;
	}

	#endregion

	#region New Interfacing

	public OmegaScreen CreateScreenPanel( string moduleName, string componentSetName )
	{
		return CreateScreenPanel( moduleName, componentSetName, false );
	}

	/// <summary>
	/// The newOnly argument is overwritten at once, so only the screen's NoCache property decides
	/// whether a cached screen is reused.
	/// </summary>
	public OmegaScreen CreateScreenPanel( string moduleName, string screenName, bool newOnly )
	{
		newOnly = false;
		XmlNode module = Managers.ModuleInventory.Node.ReturnNode( "Module", moduleName );
		XmlNode screen = module.ReturnNode( "Screen", screenName );

		if( screen.Properties.ContainsKey( "NoCache" ) )
		{
			string noCache = screen.Properties["NoCache"].ToString();
			if( noCache == "1" )
				newOnly = true;
		}

		// Screens are cached under "Module.Screen", while forms use a colon.
		string ModuleHash = moduleName + "." + screenName;
		Console.WriteLine( "ModuleHash = " + ModuleHash );
		
		if( ScreenPanels.ContainsKey( ModuleHash ) && !newOnly )
		{
			OmegaScreen os = ScreenPanels[ModuleHash];
			// On reuse, a Call property names a public parameterless method that is run on the
			// screen's form each time.
			if( screen.Properties.ContainsKey( "Call" ) )
			{
				string methodName = screen.Properties["Call"].ToString();
				Type theType = os.ContainingObject.GetType();
				MethodInfo theMethod = theType.GetMethod( methodName );
				theMethod.Invoke( os.ContainingObject, null );
			}
			return os;
		}
		else
		{
			OmegaScreen os = new OmegaScreen();
			try
			{
				string screenBaseName	= screen.Properties["Base"].ToString();
				string[] spec			= screenBaseName.Split( '.' );
				string cFormName;
				string theScreenTypeName;
				Form cForm;
				Panel thePanel;

				// Base is "Module.Form.Panel" to use another module's form, or "Form.Panel" for
				// this module.
				if( spec.Length == 3 )
				{
					cFormName			= spec[1];
					theScreenTypeName	= spec[2];
					cForm				= GetModuleForm( spec[0], cFormName, newOnly );
				}
				else
				{
					cFormName			= spec[0];
					theScreenTypeName	= spec[1];
					cForm				= GetModuleForm( moduleName, cFormName, newOnly );
				}

				// A field that is not a Panel leaves ScreenPanel null.
				thePanel				= Service.ReturnObjectField( theScreenTypeName, cForm ) as Panel;
				
				os.Name					= screenName;
				os.ContainingObject		= cForm;
				os.ScreenPanel			= thePanel;
				ScreenPanels[ModuleHash]	= os;
			}
			catch( Exception ex )
			{
				// Any failure is rewrapped with the original message, and nothing is cached for
				// the screen.
				throw new ModuleException( "Could not create component set " + screenName + " in module " + moduleName 
					+ "\r\nCause: " + ex.Message );
			}

			return os;
		}
	}

	public object CreateModuleObject( string baseName )
	{
		return CreateModuleObject( baseName, "" );
	}

	public object CreateModuleObject( string baseName, string nameSpace )
	{
		// Splits at the first dot only: "Sales.Reports.Daily" with namespace "Renlabex.Omega"
		// loads type Renlabex.Omega.Reports.Daily from module Sales.
		string[] parts = baseName.Split( new char[] { '.' }, 2 );
		return CreateModuleObject( parts[0], parts[1], nameSpace );
	}

	public object CreateModuleObject( string ModuleName, string ObjectTypeName, string nameSpace )
	{
		Assembly currentAssembly	= GetModuleAssembly( ModuleName );
		Type objectType				= currentAssembly.GetType( nameSpace + "." + ObjectTypeName );
		ConstructorInfo constr		= objectType.GetConstructor( Type.EmptyTypes );
		object obj					= constr.Invoke( null );

		return obj;
	}

	public object GetModuleField( string FieldLocation )
	{
		string[] spec = FieldLocation.Split( '.' );
		// Anything but exactly three parts, as in "Sales.frmOrders.txtTotal", yields null.
		if( spec.Length != 3 )
			return null;

		return GetModuleField( spec[0], spec[1], spec[2] );
	}

	public object  GetModuleField( string ModuleName, string FormName, string FieldName )
	{
		return Service.ReturnObjectField( FieldName, GetModuleForm( ModuleName, FormName ) );
	}

	public Form GetModuleForm( string ModuleName, string FormName )
	{
		return GetModuleForm( ModuleName, FormName, false );
	}

	public Form GetModuleForm( string ModuleName, string FormName, bool CreateNew )
	{
		// The key uses FormName as given, before any prefix is stripped, so "X.frmOrders" and
		// "frmOrders" are cached separately.
		string ProspectiveIndex = ModuleName + ":" + FormName;

		if( !CreateNew && ModuleForms.ContainsKey( ProspectiveIndex ) )
			return ModuleForms[ProspectiveIndex] as Form;
		
		Assembly currentAssembly = GetModuleAssembly( ModuleName );

		Type[] allTypes = currentAssembly.GetTypes();

		Type formType = null;

		string[] spec = FormName.Split( '.' );
		if( spec.Length == 2 )
		{
			FormName = spec[1];
		}

		// Matches by simple name; types that have a base type but are not forms are skipped, and
		// the last match wins.
		foreach( Type thisType in allTypes )
		{
			if( thisType.Name == FormName )
			{
				if( thisType.BaseType != null && !thisType.IsSubclassOf( typeof( Form ) ) )
					continue;
				formType = thisType;
			}
		}

		ConstructorInfo formConstructor		= formType.GetConstructor( Type.EmptyTypes );
		Form cForm							= null;
		
		try
		{
			// A failing constructor is reported in message boxes, and the exception is then passed
			// on without caching anything.
			cForm								= (Form) formConstructor.Invoke( null );
		}
		catch( TargetInvocationException ex )
		{
			MessageBox.Show( ex.InnerException.Message );
			MessageBox.Show( ex.InnerException.StackTrace );
			throw;
		}
		Console.WriteLine( "Hash: " + ProspectiveIndex );
		// A new form made with CreateNew also replaces the cached one.
		ModuleForms[ProspectiveIndex] = cForm;
		return cForm;
	}

	#endregion

	/// <summary>
	/// Builds an uncached form from the entry assembly under the Renlabex.Omega namespace; if its
	/// constructor throws, the message is shown and null is returned.
	/// </summary>
	public Form GetForm( string FormName )
	{
		Type formType						= System.Reflection.Assembly.GetEntryAssembly().GetType( "Renlabex.Omega." + FormName );

		ConstructorInfo formConstructor		= formType.GetConstructor( Type.EmptyTypes );
		Form cForm							= null;
		
		try
		{
			cForm								= (Form) formConstructor.Invoke( null );
		}
		catch( TargetInvocationException ex )
		{
			MessageBox.Show( ex.InnerException.Message );
		}
		return cForm;
	}

	/// <summary>
	/// Goes back to the previous screen.
	/// </summary>
	public void GoBack()
	{
		Panel cPanel = applicationPanel;
		cPanel.Controls.Clear();
		// The top entry is the screen being left; the one below is popped, rebuilt through
		// CreateScreenPanel and pushed back, so [A:S1, B:S2] with B:S2 on top ends as [A:S1]
		// showing S1 of module A. The stack must hold at least one entry, or Pop throws.
		ScreenStack.Pop();
		if( ScreenStack.Count == 0 )
		{
			cPanel.Controls.Clear();
		}
		else
		{
			string ScreenSet = ScreenStack.Pop().ToString();

			string[] Parts = ScreenSet.Split( ':' );
			string ModuleName = Parts[0];
			string ScreenName = Parts[1];

			OmegaScreen os = Managers.ModuleManager.CreateScreenPanel( ModuleName, ScreenName );
			Managers.ModuleManager.ScreenStack.Push( ModuleName + ":" + ScreenName );
			os.ScreenPanel.Left = 0;
			os.ScreenPanel.Top = 0;
			os.ScreenPanel.Width = cPanel.Width;
			os.ScreenPanel.Height = cPanel.Height;
			cPanel.Controls.Add( os.ScreenPanel );
		}
	}

	#endregion

	#endregion

}
}
