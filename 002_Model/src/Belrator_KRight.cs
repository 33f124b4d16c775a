using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_KRight:实体类 (与 Belrator_BRight 同一结构)
    /// </summary>
    [Serializable]
    public class Belrator_KRight : Belrator_BRight
    {
        public Belrator_KRight()
        {}
    }
}
