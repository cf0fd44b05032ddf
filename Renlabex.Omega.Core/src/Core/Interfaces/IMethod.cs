using System.Windows.Forms;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for MethodInterface.
	/// </summary>
	public interface IMethod
	{
        /// <summary>
        /// Arguments are passed as an untyped array; the caller and implementation must agree on
        /// their order and types.
        /// </summary>
        object Invoke(object[] Param);
	}
}
