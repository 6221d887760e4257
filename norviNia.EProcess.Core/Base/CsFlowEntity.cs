/*
 * Serializable flow-diagram entity that carries an ActivityItem and four pixel bounds on top of
 * CsEntity's own data. The serialization constructor and GetObjectData must use the same key
 * names, because the constructor reads back exactly what GetObjectData writes.
 */
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Framework;
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace norviNia.EProcess.Core.Base
{
  [Serializable]
  public class CsFlowEntity : CsEntity
  {
    public ActivityItem ActivityItemInfo = new ActivityItem();
    protected ResourceManager ResMng = new ResourceManager("norviNia.EProcess.Core.Flow", System.Reflection.Assembly.GetExecutingAssembly());
    /// <summary>
    /// -1 marks a bound that has not been set. It is also kept when a deserialized stream has no
    /// value for it.
    /// </summary>
    public int PixelLeft = -1;
    public int PixelTop = -1;
    public int PixelRight = -1;
    public int PixelBottom = -1;
    protected CultureInfo CulInfo = Application.CurrentCulture;
    public static bool IsDrawLegend = true;

    public CsFlowEntity()
    {
    }

    protected CsFlowEntity(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      this.ActivityItemInfo = (ActivityItem) info.GetValue("ActivityItemInfo", typeof (ActivityItem));
      // The bounds are read in order. A missing key throws, the empty catch swallows it, and that
      // bound and every later one keep -1, so data saved without these entries still loads.
      try
      {
        this.PixelLeft = (int) info.GetValue("PixelLeft", typeof (int));
        this.PixelTop = (int) info.GetValue("PixelTop", typeof (int));
        this.PixelRight = (int) info.GetValue("PixelRight", typeof (int));
        this.PixelBottom = (int) info.GetValue("PixelBottom", typeof (int));
      }
      catch
      {
      }
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Base data is written first, so CsEntity's entries sit in the same SerializationInfo as
      // these keys.
      base.GetObjectData(info, context);
      info.AddValue("ActivityItemInfo", this.ActivityItemInfo);
      info.AddValue("PixelLeft", this.PixelLeft);
      info.AddValue("PixelTop", this.PixelTop);
      info.AddValue("PixelRight", this.PixelRight);
      info.AddValue("PixelBottom", this.PixelBottom);
    }

    public override string ToString()
    {
      try
      {
        if (this.ActivityItemInfo == null)
          return "";
        // Example: ID 5 and Name "Start" give 【[5][type][pattern][navigation]】[Start]. Any
        // exception while formatting returns its message instead of propagating.
        return string.Format("【[{0}][{1}][{2}][{3}]】[{4}]", this.ActivityItemInfo.ID, this.ActivityItemInfo.ActivityTypeItem, this.ActivityItemInfo.ActivityPattern, this.ActivityItemInfo.ActivityNavigation, this.ActivityItemInfo.Name);
      }
      catch (Exception ex)
      {
        return ex.Message;
      }
    }
  }
}
