/*
 * Holds three strings, Etypeid, RightID and RState, each behind a plain property. Belrator_KRight
 * and Belrator_PRight derive from this class and add no members, so any field change here changes
 * all three types.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_BRight:实体类
    /// </summary>
    [Serializable]
    public class Belrator_BRight
    {
        public Belrator_BRight()
        {}
        #region Model
        private string _etypeid;
        private string _rightid;
        private string _rstate;
        public string Etypeid
        {
            set { _etypeid = value; }
            get { return _etypeid; }
        }
        public string RightID
        {
            set { _rightid = value; }
            get { return _rightid; }
        }
        public string RState
        {
            set { _rstate = value; }
            get { return _rstate; }
        }
        #endregion Model

    }
}
