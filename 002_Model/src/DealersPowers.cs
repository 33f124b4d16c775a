using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// DealersPowers:实体类 (与 Powers 同一结构)
    /// </summary>
    [Serializable]
    public class DealersPowers : Powers
    {
        public DealersPowers()
        {}
    }
}
