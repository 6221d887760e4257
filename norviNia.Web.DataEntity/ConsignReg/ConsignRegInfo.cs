/*
 * Holds one serializable delegation record: the user and post that hand over, the ones that
 * replace them, a reason, the assessor's id, opinion and date, a state, confirm and logout dates,
 * an update state and an SMS flag. Every property stores and returns its value as given, except
 * Reason, which caps the text length.
 */
using System;

namespace norviNia.Web.DataEntity.ConsignReg
{
	/// <summary>
	/// ConsignRegInfo。
	/// </summary>
	[Serializable]
	public class ConsignRegInfo
	{
		#region
		private long oid;
		private long useroid;
		private long userpostoid;
		/// <summary>
		/// The four DateTime fields are not nullable and default to DateTime.MinValue until set.
		/// </summary>
		private System.DateTime createdate;
		private long replaceuseroid;
		private long replaceuserpostoid;
		private string reason;
		private long assessor;
		private string assessoridea;
		private System.DateTime assessdate;
		/// <summary>
		/// State and Updatestate are unchecked ints: any value is stored, and an unset one reads as
		/// 0.
		/// </summary>
		private int state;
		private System.DateTime confirmdate;
		private System.DateTime logoutdate;
		private int updatestate;
		private bool isSendSMS;

		public long Oid
		{
			get
			{
				return this.oid;
			}
			set
			{
				this.oid = value;
			}
		}
		public long Useroid
		{
			get
			{
				return useroid;
			}
			set
			{
				useroid = value;
			}
		}
		public long Userpostoid
		{
			get
			{
				return userpostoid;
			}
			set
			{
				userpostoid = value;
			}
		}
		public System.DateTime Createdate
		{
			get
			{
				return createdate;
			}
			set
			{
				createdate = value;
			}
		}
		public long Replaceuseroid
		{
			get
			{
				return replaceuseroid;
			}
			set
			{
				replaceuseroid = value;
			}
		}
		public long Replaceuserpostoid
		{
			get
			{
				return replaceuserpostoid;
			}
			set
			{
				replaceuserpostoid = value;
			}
		}
		public string Reason
		{
			get
			{
				return reason;
			}
			set
			{
                // Strings shorter than 1000 characters are kept whole; longer ones keep only their
                // first 1000. So 1500 characters become 1000, and exactly 1000 passes through
                // unchanged via Substring. A null value throws NullReferenceException at the
                // Length check instead of clearing the field.
                if (value.Length < 1000)
                    reason = value;
                else
                    reason = value.Substring(0, 1000);
			}
		}
		public long Assessor
		{
			get
			{
				return assessor;
			}
			set
			{
				assessor = value;
			}
		}
		public string Assessoridea
		{
			get
			{
				return assessoridea;
			}
			set
			{
				assessoridea = value;
			}
		}
		public System.DateTime Assessdate
		{
			get
			{
				return assessdate;
			}
			set
			{
				assessdate = value;
			}
		}
		public int State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}
		public System.DateTime Confirmdate
		{
			get
			{
				return confirmdate;
			}
			set
			{
				confirmdate = value;
			}
		}
		public System.DateTime Logoutdate
		{
			get
			{
				return logoutdate;
			}
			set
			{
				logoutdate = value;
			}
		}
		public int Updatestate
		{
			get
			{
				return updatestate;
			}
			set
			{
				updatestate = value;
			}
		}
		#endregion

        public bool IsSendSMS
        {
            get
            {
                return isSendSMS;
            }
            set
            {
                isSendSMS = value;
            }
        }
    }
}
