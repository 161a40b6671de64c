/*
 * Defines the exception type for conversion failures; it adds no members of its own.
 */
using System;

namespace App.Interop
{
    /// <summary>
    /// The three constructors pass an optional message and an optional inner exception straight to
    /// Exception.
    /// </summary>
    public class ConversionException : Exception
    {
        //========================================================
        // コンストラクタ
        //========================================================
        public ConversionException() : base()
        {
        }
        //========================================================
        // コンストラクタ
        //========================================================
        public ConversionException(string msg) : base(msg)
        {
        }
        //========================================================
        // コンストラクタ
        //========================================================
        public ConversionException(string msg, Exception e) : base(msg, e)
        {
        }
    }
}
