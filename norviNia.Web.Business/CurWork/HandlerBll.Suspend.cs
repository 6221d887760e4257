using System;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.Objects;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>中止业务，notify 时告知未办完工作的处理人（sendSMS 时兼发短信）</summary>
        public bool cancel(long procOID, long userOID, long postOID, bool notify, string reason, bool sendEmail, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            return NotifyControl(pc, pc.CancelProcess(procOID, userOID, postOID, reason), procOID, userOID, "中止", reason, notify, sendSMS);
        }

        /// <summary>暂停业务，notify 时告知未办完工作的处理人</summary>
        public bool suspend(long procOID, long userOID, long postOID, bool notify, string reason, bool sendEmail, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            return NotifyControl(pc, pc.SuspendProcess(procOID, userOID, reason), procOID, userOID, "暂停", reason, notify, sendSMS);
        }

        /// <summary>恢复业务，按 limitTimeResetMode 顺延时限（见 ProcessController.ResumeProcess），notify 时告知未办完工作的处理人</summary>
        public bool resume(long procOID, long userOID, long postOID, bool notify, string reason, int limitTimeResetMode, bool sendEmail, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            return NotifyControl(pc, pc.ResumeProcess(procOID, userOID, reason, limitTimeResetMode), procOID, userOID, "恢复", reason, notify, sendSMS);
        }

        // Tells the performers of the open work what was done to the process.
        private bool NotifyControl(ProcessController pc, List<long> users, long procOID, long userOID, string action, string reason, bool notify, bool sendSMS)
        {
            if (users == null)
            {
                _error = pc.LastError;
                return false;
            }
            if (notify)
            {
                Process p = pc.GetProcess(procOID, false, false, false);
                foreach (long u in users)
                {
                    if (u == userOID) continue;
                    PublicAssistant.InsertMessage2(userOID, 0, u, 0, string.Format("业务【{0}】已被{1}{2}", p == null ? procOID.ToString() : p.Subject, action,
                        string.IsNullOrEmpty(reason) ? "。" : "：" + reason), DateTime.Now, sendSMS, 0, 0, 0, 0, procOID, 0);
                }
            }
            return true;
        }
    }
}
