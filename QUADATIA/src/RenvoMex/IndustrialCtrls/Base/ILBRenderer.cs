/*
 * Contract for a disposable renderer: an untyped Control, a boolean Update step, and a Draw onto a
 * Graphics surface.
 */
using System;
using System.Drawing;

namespace RenvoMex.IndustrialCtrls.Base
{
    public interface ILBRenderer : IDisposable
    {
        object Control { get; set; }

        bool Update();

        void Draw(Graphics Gr);
    } 
} 
