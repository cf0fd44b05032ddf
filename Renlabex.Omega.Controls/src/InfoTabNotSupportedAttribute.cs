/*
 * Marker attribute with no data; only its presence on a target matters.
 */
using System;

namespace Renlabex.Omega.Controls
{
  public class InfoTabNotSupportedAttribute : Attribute
  {
    public InfoTabNotSupportedAttribute()
    {
    }
 
  }
}
