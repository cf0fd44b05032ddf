/*
 * Turns a formula string containing {Table.Field} and [TextObjectName] references into C# source,
 * compiles it in memory into a small calculator class, and evaluates it for each record. Setting
 * Formula rewrites each reference into a GetValue("n") call with a sequential item number, records
 * which data field or text object feeds that number, then compiles and instantiates the
 * calculator. GetData needs Formula to have been set first: it clears the calculator, loads the
 * current row's field values and the named text objects' formatted output under their item
 * numbers, then calls Eval and returns its string. The calculator is reached only through
 * reflection by method name.
 */
using System;
using System.Collections;
using Renlabex.Reports.Layout;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using System.Reflection;

namespace Renlabex.Reports.Layout.Objects
{
  public class ConCatObject : TextObjectBase
  {
    /// <summary>
    /// Formula as assigned; processedFormula holds the same text after every reference has been
    /// rewritten into a GetValue call.
    /// </summary>
    private string formula;
    private string processedFormula;
    /// <summary>
    /// Instance of the compiled calc class; it stays null until Formula is first set, and GetData,
    /// Eval, ClearValues and SetValue all dereference it.
    /// </summary>
    private object calculator;

    /// <summary>
    /// Links a {table.field} reference to the item key its value is stored under in the calculator.
    /// </summary>
    private class MergeField
    {
      public string field;
      public string table;
      public string item;
      public MergeField() {}
    }

    /// <summary>
    /// Links a [name] reference to a text object on the page and the item key its formatted output
    /// is stored under.
    /// </summary>
    private class TextField
    {
      public string name;
      public string item;
      public TextField() { }
    }

    private ArrayList mergeFields = new ArrayList();
    private ArrayList textFields = new ArrayList();

    public ConCatObject( string name )
      : base( name )
    {
    }

    public override object GetData()
    {
      // Removes the previous record's values before this record's values are loaded.
      ClearValues();

      // Populate with Mergefields from the current record
      object data;
      foreach ( MergeField field in mergeFields )
      {
        // The key comes from CreateCalculator, so it matches the GetValue call that replaced this
        // reference in the compiled formula.
        data = DataProvider.GetCurrentRow( field.table )[field.field];
        SetValue( field.item, data.ToString() );
      }

      // Populate with Text entered from the current record
      TextObjectBase text;
      foreach ( TextField textField in textFields )
      {
        // The text object's formatted output, not its raw data, is what enters the formula.
        text = page.TextObjects[textField.name] as TextObjectBase;
        //text bring generated from the current object
        SetValue( textField.item, text.GetFormattedData().ToString() );
      }

      // Returns the value of the calculation
      return Eval();
    }

    /// <summary>
    /// Call the Eval method to perform the calculation
    /// </summary>
    /// <returns></returns>
    private string Eval()
    {
      // The calc type exists only in the in-memory assembly, so its methods are found by name at
      // run time.
      MethodInfo evaluator = calculator.GetType().GetMethod( "Eval" );
      object result = evaluator.Invoke( calculator, null );
      return result.ToString();
    }

    /// <summary>
    /// Clears values to be used in the calculation
    /// </summary>
    private void ClearValues()
    {
      MethodInfo evaluator = calculator.GetType().GetMethod( "ClearValues" );
      evaluator.Invoke( calculator, null );
    }

    /// <summary>
    /// Add a value to the calculator
    /// </summary>
    /// <param name="itemName"></param>
    /// <param name="val"></param>
    private void SetValue( string itemName, string val )
    {
      MethodInfo evaluator = calculator.GetType().GetMethod( "SetValue" );
      // Values always go in as strings and GetValue returns strings, so the formula works on text
      // values.
      evaluator.Invoke( calculator, new object[] { itemName, val } );
    }

    /// <summary>
    /// Get/Set the formula to perform. Usage:
    /// {ProductTableName.FieldName} * [TextObjectName] + whatever..
    /// </summary>
    public string Formula
    {
      get
      {
        return formula;
      }
      set
      {
        formula = value;
        // Every assignment recompiles the calculator and rebuilds both reference lists.
        CreateCalculator();
      }
    }

    /// <summary>
    /// When a new formula is set, we need to redefine our calculator object
    /// </summary>
    private void CreateCalculator()
    {
      // Prepare the code to generate the calculator
      CSharpCodeProvider provider = new CSharpCodeProvider();
      ICodeCompiler compiler = provider.CreateCompiler();

      // Prepare the complier's options
      System.CodeDom.Compiler.CompilerParameters parms = new CompilerParameters();
      // No assembly file is written; System.dll is the only added reference.
      parms.GenerateInMemory = true;
      parms.GenerateExecutable = false;
      parms.ReferencedAssemblies.Add( "System.dll" );
 
      // Parse the formula string for constants ( like {aaa.bbb} db field references or [Text SomethingE] text field references ) and replace them with
      // Get Value methods
      Regex regex = new Regex( "[{]([a-zA-Z0-9_]+)\\.([a-zA-Z0-9_]+)[}]" );
      // Merge fields are rewritten before text fields, and numbering runs on through both loops.
      // Example: "{Orders.Qty} + [Price]" becomes "GetValue( \"0\") + GetValue( \"1\")", with
      // Orders.Qty stored under key 0 and the Price text object under key 1.
      processedFormula = formula;
      MatchCollection matches = regex.Matches( processedFormula );

      mergeFields.Clear();
      textFields.Clear();

      int itemNo = 0;

      foreach ( Match match in matches )
      {
        string tablename = match.Groups[1].Value;
        string fieldname = match.Groups[2].Value;
        MergeField me = new MergeField();
        me.field = fieldname;
        me.table = tablename;
        me.item = itemNo.ToString();
        mergeFields.Add( me );
        // Replace rewrites every occurrence of the matched text, not only this match.
        processedFormula = processedFormula.Replace( match.Value, "GetValue( \"" + itemNo.ToString() + "\")" );
        ++itemNo;
      }

      // Runs on the already rewritten text; the inserted GetValue calls contain no square
      // brackets, so only [name] references match.
      regex = new Regex( "[[]([a-zA-Z0-9_]+)[]]" );
      matches = regex.Matches( processedFormula );

      foreach ( Match match in matches )
      {
        string textName = match.Groups[1].Value;
        
        TextField tf = new TextField();
        tf.name = textName;
        tf.item = itemNo.ToString();
        textFields.Add( tf );
        processedFormula = processedFormula.Replace( match.Value, "GetValue( \"" + itemNo.ToString() + "\")" );
        ++itemNo;
      }

      // Construct the source code for our simple calculator
      string calcSource =
      "using System;" +
      "using System.Collections;" +
      "class calc{public calc(){}" +
      "Hashtable items = new Hashtable();" +
      "public void ClearValues(){ items.Clear(); }" +
      "public void SetValue( string itemName, string val ){ items[ itemName ] = val; }" +
      "string GetValue( string itemName ){ return items[ itemName ].ToString(); }" +
      "public string Eval(){return " + processedFormula + ";}}";

      // Compile the source code we made above
      CompilerResults results = compiler.CompileAssemblyFromSource( parms, calcSource );

      // Get the type of our calculator object from the resulting assembly
      Type objType = results.CompiledAssembly.GetType( "calc" );

      // Get the (default) constructor of the calculator object
      ConstructorInfo ctor = objType.GetConstructor( Type.EmptyTypes );

      // Finally invoke the constructor to instantiate the calculator object
      calculator = ctor.Invoke( null );
    }
  }
}
