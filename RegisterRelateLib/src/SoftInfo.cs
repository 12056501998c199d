/*
 * Holds a software item's number, name and list of function strings; ToString returns only the
 * name, so the object displays by name.
 */
using System;
using System.Collections.Generic;

namespace RegisterRelateLib
{
    public class SoftInfo
    {
        public string SoftNum;
        public string SoftName;
        public List<string> Functions;
        public SoftInfo()
        {
            SoftNum = String.Empty;
            SoftName = String.Empty;
            Functions = new List<string>();
        }

        public SoftInfo(string softNum, string softName, string[] functions)
        {
            SoftNum = softNum;
            SoftName = softName;
            Functions = new List<string>();
            // The array is copied into a new list, so later changes to the caller's array do not
            // affect Functions.
            Functions.AddRange(functions);
        }

        public override string ToString()
        {
            return SoftName;
        }
      
    }
}
