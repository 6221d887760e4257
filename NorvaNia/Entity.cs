using System.Drawing;
using System.Drawing.Drawing2D;


namespace NorvaNia
{
	/// <summary>
	/// Entity¡£
	/// </summary>
	public class Entity : IEntity
	{
		/// <summary>
		/// ¶þ¹éùÕµÄÏðËØ×éòÏµÄ¿òÏß
		/// </summary>
		protected RectangleF boundRectangle = RectangleF.Empty;
		/// <summary>
		/// Æä»æÖÆÉ«²Ê¹éùÕ£¬»æÖÆ»ÒÉ«¡£
		/// </summary>
		protected Pen		pen = new Pen(Color.Black,0.26f);
		
		/// <summary>
		/// The fill settings are only stored here; how they are used is left to the Draw override
		/// of each entity type.
		/// </summary>
		private EntityFillMode fillMode;
		private Color backColor = Color.Transparent;
		private Color gradientBackColor= Color.Transparent;
		private Color hatchColor = Color.Black;
		private HatchStyle hatchStyle = HatchStyle.DottedGrid;
		/// <summary>
		/// ¾ò»¯Àà£¬¾ò»¯²Ù×÷
		/// </summary>
		public Entity()
		{
		}
		/// <summary>
		/// »æÖÆ£¬»æÖÆ²Ù×÷
		/// </summary>
		/// <param name="g">»æÖÆÉãrí÷±½çÃæ</param>
		public virtual void Draw(Graphics g)
		{
		}
		/// <summary>
		/// ÉèÖÃÊôÐÔBoundRectangle£¬ÓÃÓÚÉèÖÃ¹éùÕ£¬ÊÂÊµËþ£¬Á´éy£¬Á¬ÏßµÄÎ»ÖÃ¡£
		/// </summary>
		/// <param name="rect">×éòÏµÄ¿òÏß¡£</param>
		protected virtual void SetBoundRect(RectangleF rect)
		{
			// Subclasses can override these setters to update derived geometry whenever the bound
			// changes.
			boundRectangle = rect;
		}
		/// <summary>
		/// ÉèÖÃÊôÐÔX£¬ÓÃÓÚ¹éùÕ£¬ÊÂÊµËþ£¬Á´éy£¬Á¬ÏßµÄÎ»ÖÃ¡£
		/// </summary>
		protected virtual void SetBoundX(float x)
		{
			// Changing X moves the rectangle; Right moves with it because Width stays the same.
			boundRectangle.X = x;
		}

		/// <summary>
		/// ÉèÖÃÊôÐÔX£¬ÓÃÓÚ¹éùÕ£¬ÊÂÊµËþ£¬Á´éy£¬Á¬ÏßµÄÎ»ÖÃ¡£
		/// </summary>
		protected virtual void SetBoundY(float y)
		{
			boundRectangle.Y = y;
		}

		/// <summary>
		/// ÉèÖÃÊôÐÔX£¬ÓÃÓÚ¹éùÕ£¬ÊÂÊµËþ£¬Á´éy£¬Á¬ÏßµÄÎ»ÖÃ¡£
		/// </summary>
		protected virtual void SetBoundWidth(float width)
		{
			boundRectangle.Width = width;
		}

		/// <summary>
		/// ÉèÖÃÊôÐÔX£¬ÓÃÓÚ¹éùÕ£¬ÊÂÊµËþ£¬Á´éy£¬Á¬ÏßµÄÎ»ÖÃ¡£
		/// </summary>
		protected virtual void SetBoundHeight(float height)
		{
			boundRectangle.Height = height;
		}
		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄÏðËØ×éòÏµÄ¿òÏß¡£
		/// </summary>
		public RectangleF BoundRectangle
		{
			set{ SetBoundRect(value);} 
			get{	return boundRectangle;}
		}
		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄX×ø±î¡£
		/// </summary>
		public float X
		{
			set{ SetBoundX(value);} 
			get{	return boundRectangle.X;}
		}

		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄX×ø±î¡£
		/// </summary>
		public float Y
		{
			set{ SetBoundY(value);} 
			get{	return boundRectangle.Y;}
		}

		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄX×ø±î¡£
		/// </summary>
		public float Width
		{
			set{ SetBoundWidth(value);} 
			get{	return boundRectangle.Width;}
		}

		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄX×ø±î¡£
		/// </summary>
		public float Height
		{
			set{ SetBoundHeight(value);} 
			get{	return boundRectangle.Height;}
		}

		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄ×Ô×òÀÉøÉeúÏðËØ¡£
		/// </summary>
		public float Left
		{
			get
			{
				return boundRectangle.Left;
			}
		}
		/// <summary>
		/// °·µ»Ø¶þ¹éùÕµÄ¾øÉøÒ»ÏðËØ¡£
		/// </summary>
		public float Top
		{
			get{	return boundRectangle.Top;}
		}
		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄ×Ô×òÓÒÉøÉeúÏðËØ¡£
		/// </summary>
		public float Right
		{
			get{	return boundRectangle.Right;}
		}
		/// <summary>
		/// ·µ»Ø¶þ¹éùÕµÄ×Ô×òÏÂÉøÉeúÏðËØ¡£
		/// </summary>
		public float Bottom
		{
			get{	return boundRectangle.Bottom;}
		}
		/// <summary>
		/// ·µ»Ø¹éùÕµÄ¾ßÓÐÖÐðIùú×ø±î£¬°üºrÒ»¸öðÈºÅÖÐðI㯠×ø±î¡£
		/// </summary>
		public float Center
		{
			// The horizontal midpoint of the bound: Left 10 and Width 20 give 20.
			get{	return (boundRectangle.Left + boundRectangle.Width/2);}	
		}
		/// <summary>
		/// ·µ»Ø¹éùÕµÄ¾ßÓÐÖÐðIùú×ø±î£¬°üºrÒ»¸öðÈºÅÖÐðIùú×ø±î¡£
		/// </summary>
		public float Middle
		{
			// The vertical midpoint, worked the same way from Top and Height.
			get{	return (boundRectangle.Top + boundRectangle.Height/2);}	
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³ö±ï¡£
		/// </summary>
		public Color ForeColor
		{
			get{	return pen.Color;}
			set{	pen.Color = value;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³ö±ïæ¡£
		/// </summary>
		public float PenWidth
		{
			get{	return pen.Width;}
			set{	pen.Width = value;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³ö»ÒÉ«¡£
		/// </summary>
		public DashStyle PenDashStyle
		{
			get{	return pen.DashStyle;}
			set{	pen.DashStyle = value;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³ö±ïÌåï¡£
		/// </summary>
		public EntityFillMode FillMode
		{
			set{fillMode = value;}
			get{return fillMode;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³öéü¶¥±³¾°¡£
		/// </summary>
		public Color BackColor
		{
			set{backColor = value;}
			get{return backColor;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³öÆÏ·±½ä±äµÄ¿ªÊ¼±³¾°ù¼¡£
		/// </summary>
		public Color GradientBackColor
		{
			set{gradientBackColor = value;}
			get{return gradientBackColor;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³ö¶þúÏµÄÉ«²Ê¡£
		/// </summary>
		public Color HatchColor
		{
			set{hatchColor = value;}
			get{return hatchColor;}
		}
		/// <summary>
		/// ÉèÖÃ»òÕßÊä³ö¶þúÏµÄÑùÊ½¡£
		/// </summary>
		public HatchStyle HatchStyle
		{
			set{hatchStyle = value;}
			get{return hatchStyle;}
		}
	}
}
