/*
 * Renders the entities of a CsFlowDocument into a JPEG and returns its bytes. The picture is
 * cropped to the smallest rectangle around the entities plus 2 mm on each side, or sized from the
 * canvas when that rectangle has zero width. Activities whose IDs are passed in are recoloured
 * first. Every entity then draws itself onto one Graphics set to millimetre page units.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using norviNia.EProcess.Core.Commands;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;

using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Utilities;


namespace norviNia.EProcess.Core.Common
{
	/// <summary>
	/// 流程绘制类
	/// </summary>
	public class FlowIllustrator
	{
		/// <summary>
		/// 需要被绘制成图形的流程描述对象
		/// </summary>
		public CsFlowDocument workFlow;

        /// <summary>
        /// 当前流程描述对象的Oid
        /// </summary>
		public long Flowoid=long.MinValue;
       

		/// <summary>
		/// 构造函数
		/// </summary>
		public FlowIllustrator()
		{			
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flow"></param>
        /// <param name="oid"></param>
		public FlowIllustrator(CsFlowDocument flow,long oid)
		{
			workFlow=flow;			
			Flowoid = oid;
		}

		
        /// <summary>
        /// 绘制当前流程图
        /// </summary>
        /// <param name="str">需要填充的活动ID</param>
        /// <returns>绘制完成的流程图的二进制流</returns>
		public Byte[] FlowIllustrate(string[] str)
		{
            // With no document there is nothing to draw, so callers get null instead of an
            // exception.
            if (workFlow == null)
                return null;

			Graphics g=null;
			Bitmap bmp=null;
			Bitmap bmp2 = null;
			MemoryStream ms=null;

			try
			{
				//获取需要绘制的元素的最小外接矩形
				RectangleF minrect = workFlow.Entities.GetMinSurroundingRectangle();
				SizeF sf = new SizeF();;

				// A zero width, as from an empty document, falls back to the canvas size plus one;
				// otherwise adding 4 leaves 2 mm on each side.
				if(minrect.Width == 0)
				{
					sf = new SizeF(workFlow.CanvasSize.Width+1, 
						workFlow.CanvasSize.Height+1);
				}
				else
				{
					sf = new SizeF(minrect.Width+4, 
						minrect.Height+4 );
				}

				// A throwaway 10x10 bitmap supplies a Graphics in millimetres, so the millimetre
				// size can be turned into pixels before the real bitmap is made.
				bmp=new Bitmap(10,10);
				g=Graphics.FromImage(bmp);
                g.PageUnit = GraphicsUnit.Millimeter;
				Size size = PageUnitConvert.PageToPixel(sf,g);
				g.Dispose();  g=null;
				bmp.Dispose();bmp=null;

				ImageFormat ll = ImageFormat.Jpeg;

				bmp2 = new Bitmap(size.Width,size.Height);
				g=Graphics.FromImage(bmp2);		
				
				g.PageUnit = GraphicsUnit.Millimeter;

				// JPEG keeps no transparency, so a transparent back colour is replaced by white;
				// the FillRectangle below then paints nothing visible.
				if(workFlow.BackColor == Color.Transparent)
				{
					g.Clear(Color.White);
				}

                // Shifts drawing so the rectangle's top-left lands at (2,2) mm. Example: minrect
                // at (30,40) sized 100x50 gives sf 104x54 and a shift of (-28,-38), so the fill at
                // (28,38) starts at the image origin and covers all of it.
                g.TranslateTransform(-minrect.X + 2, -minrect.Y + 2);
				g.FillRectangle(new SolidBrush(workFlow.BackColor),minrect.X - 2,minrect.Y - 2,sf.Width,sf.Height);

                if (str != null && str.Length > 0)
                {
                    foreach (IEntity entity in workFlow.Entities)
                    {
                        if (entity.CsEtityType == EntityType.WfActivity)
                        {
                            foreach (string strTemp in str)
                            {
                                // A match sets Salmon as both colours on the document's own
                                // entity, so the colour stays after this call.
                                if (((CsFlowEntity)entity).ActivityItemInfo.ID == strTemp)
                                {
                                    entity.BackColor = Color.Salmon;
                                    entity.GradientBackColor = Color.Salmon;
                                }
                            }
                        }
                    }
                }

				foreach(CsEntity csentity in workFlow.Entities)
				{
					csentity.Draw(g);
				}

                ms = new MemoryStream();

                bmp2.Save(ms, ll);

				g.Dispose();
				bmp2.Dispose();
				// ToArray copies the bytes, so closing the stream in finally leaves the returned
				// array intact.
				return ms.ToArray();
			}
			catch(Exception ex)
			{
				// Any drawing failure is rethrown as a plain Exception that carries only the
				// original message.
				throw new Exception(string.Format("无法绘制流程图：{0}",ex.Message));
			}
			finally
			{
				try
				{
					if(g != null)
					{
						g.Dispose();						
						g=null;
					}
					if(bmp != null)
					{
						bmp.Dispose();						
						bmp = null;
					}
					if(bmp2 != null)
					{
						bmp2.Dispose();						
						bmp2 = null;
					}
					if(ms != null)
					{
						ms.Close();
						ms = null;
					}
				}
				catch
				{
				}
			}
		}
	}
}
