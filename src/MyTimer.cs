using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    /// <summary>
    /// колбэк, чтоб поддавался параетризации 
    /// </summary>
    public delegate void Action();
}
