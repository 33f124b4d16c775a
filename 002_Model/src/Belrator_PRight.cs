using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_PRight:实体类 (与 Belrator_BRight 同一结构)
    /// </summary>
    [Serializable]
    public class Belrator_PRight : Belrator_BRight
    {
        public Belrator_PRight()
        {}
    }
}
