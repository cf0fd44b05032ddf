using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Renlabex.Reports.Generation
{
	/// <summary>
	/// Summary description for Reflection.
	/// </summary>
	public class Reflection
	{
		public Reflection()
		{
		
		}

		public static DataSelection[]   DataSelections
		{
			get
			{

				Type[] dataSelectionsTypes = GetTypes("DataSelection");

				ArrayList dsBuilder = new ArrayList ();

				foreach (Type t in dataSelectionsTypes)
				{
					ConstructorInfo constructorMethod;


					constructorMethod = t.GetConstructor(System.Type.EmptyTypes);

					// Throws a NullReferenceException if a matching type has no public
					// parameterless constructor.
					Object ds = constructorMethod.Invoke(new Object[] {});

					dsBuilder.Add (ds);

				}

				// Throws an InvalidCastException if a type matched only by name is not a
				// DataSelection.
				DataSelection[] results = new DataSelection [dsBuilder.Count];

				dsBuilder.CopyTo (results);

				return results;
			}
		}

		/// <summary>
		/// Returns every non-abstract type that has an ancestor with the given simple name, at any
		/// depth. Namespace is ignored, so two unrelated classes with the same name both match.
		/// </summary>
		public static Type[] GetTypes(string typeName)
		{
			//An array list to store the results
			ArrayList al = new ArrayList();

			//Get the currently loaded assemblies
			Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();

			
			foreach (Assembly a in assemblies)
			{

				try
				{
					Type[] types = a.GetTypes(); 

					//Now go through all of the types to see if any of them
					//are derived from the given type

					foreach (Type t in types)
					{
						if (t.IsAbstract) continue;

						Type tbase = t;

						while (tbase.BaseType != null)
						{
							if (tbase.BaseType.Name == typeName)
							{
								al.Add (t);
								break;
							}

							tbase = tbase.BaseType;
						}
					}

				}
				catch (System.Reflection.ReflectionTypeLoadException)
				{
					MessageBox.Show(a.FullName);
				}

			}

			Type[] tresults = new Type [al.Count];

			al.CopyTo (tresults);

			return tresults;
		}

		public static object[] CreateObjectsByType(string typeName)
		{
			//Get a list of all the types that match the given name
			Type[] matchingTypes = GetTypes(typeName);

			//Create an array to store our resulting objects
			object[] objects = new object [matchingTypes.Length];

			//Track our position in the src array
			int pos = 0;

			foreach (Type t in matchingTypes)
			{
				ConstructorInfo constructorMethod;

				constructorMethod = t.GetConstructor(System.Type.EmptyTypes);

				Object o = constructorMethod.Invoke(new Object[] {});

				objects[pos] = o;
				pos++;
			}

			return objects;
		}

		/// <summary>
		/// Creates the first type whose simple name matches, in the order the assemblies were
		/// loaded.
		/// </summary>
		public static object CreateObjectByType(string typeName)
		{
			//Get the currently loaded assemblies
			Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();

			
			foreach (Assembly a in assemblies)
			{

				try
				{
					Type[] types = a.GetTypes(); 

					//Now go through all of the types to see if any of them
					//are exactly the type we are looking for

					foreach (Type t in types)
					{
						if (t.Name == typeName)
						{
							ConstructorInfo constructorMethod;

							constructorMethod = t.GetConstructor(System.Type.EmptyTypes);

							Object o = constructorMethod.Invoke(new Object[] {});

							return o;
						}

					
					}

				}
				catch (System.Reflection.ReflectionTypeLoadException)
				{
					MessageBox.Show(a.FullName);
				}

			}

			//If we can't find the object, throw an exception
			throw new ArgumentException("Type " + typeName + " could not be found.");
		}

		/// <summary>
		/// Reads the first public or non-public static property named resourceName on any class
		/// called Resources. Returns the value even if it is null.
		/// </summary>
		public static object CreateResourceByType(string resourceName)
		{
		
			//Get the currently loaded assemblies
			Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
			
			
			foreach (Assembly a in assemblies)
			{
				
				try
				{
					Type[] types = a.GetTypes(); 

					//Now go through all of the types to see if any of them
					//are exactly the type we are looking for

					foreach (Type t in types)
					{
						if (t.Name == "Resources")
						{
							PropertyInfo propertyMethod;

							propertyMethod = t.GetProperty(resourceName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
							

							if (propertyMethod != null)
							{
								Object o = propertyMethod.GetValue(null, new object [] {});

								return o;
							}
						

					
						}
					}

				}
				catch (System.Reflection.ReflectionTypeLoadException)
				{
					MessageBox.Show(a.FullName);
				}

			}

			//If we can't find the object, throw an exception
			throw new ArgumentException("Resource " + resourceName + " could not be found.");


		}

	}
}
