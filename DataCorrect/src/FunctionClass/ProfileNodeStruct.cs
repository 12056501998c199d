using System;
using Collector;

namespace DataCorrect.FunctionClass
{
    /// <summary>
    /// The Node of this Range, store a node value.
    /// </summary>
    public struct ProfileNodeStruct
    {
        /// <summary>
        /// depth of the node
        /// </summary>
        public float Depth;
        /// <summary>
        /// velocity of the node
        /// </summary>
        public float Velocity;  
        /// <summary>
        /// temperature of the node 
        /// </summary>
        public float Temperature;   
        /// <summary>
        /// salinity of the node 
        /// </summary>
        public float Salinity;
        /// <summary>
        /// Every field must be assigned before the constructor returns, since a struct constructor
        /// cannot leave fields unset. Values are stored as given, with no range or unit checks, so
        /// negative depths or NaN pass through unchanged.
        /// </summary>
        public ProfileNodeStruct(float depth, float velocity, float temperature, float salinity)
        {
            this.Depth = depth;
            this.Velocity = velocity;
            this.Temperature =temperature;
            this.Salinity =salinity ;
        }
    }
}
