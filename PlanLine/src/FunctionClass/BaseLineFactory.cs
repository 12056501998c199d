/*
 * Maps a DrawLineOperation to a new BaseLine subclass instance that the caller then owns. Channel,
 * vertical and parallel operations all produce a ParrCrossBaseLine. DoNull and any unlisted value
 * give null, so callers must handle a null result.
 */
using SurveyLib;


namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 这是一个辅助线工厂类，主要用于生成辅助线
    /// </summary>
    public class BaseLineFactory
    {
        /// <summary>
        /// 这里是辅助线的生成函数
        /// </summary>
        public BaseLine CreateBaseLine(DrawLineOperation LineOperation)
        {
            // Each case assigns the variable, so it is always set before the return.
            BaseLine baseLine;
            switch(LineOperation)
            {
                case DrawLineOperation.DoNull:
                    {
                        baseLine = null;
                        break;
                    }
                case DrawLineOperation.DoPlanLine:
                    {
                        baseLine = new CommonBaseLine();
                        break;
                    }
                // This is one of the three operations that share ParrCrossBaseLine, together with
                // DoVerticlalLine and DoParallelLine.
                case DrawLineOperation.DoChannelLine:
                    {
                        baseLine = new ParrCrossBaseLine();
                        break;
                    }
                case DrawLineOperation.DoSectorLine:
                    {
                        baseLine = new SectorBaseLine();
                        break;
                    }
                case DrawLineOperation.DoAreaLine:
                    {
                        baseLine = new AreaBaseLine();
                        break;
                    }
                case DrawLineOperation.DoVerticlalLine:
                    {
                        baseLine = new ParrCrossBaseLine();
                        break;
                    }
                case DrawLineOperation.DoParallelLine:
                    {
                        baseLine = new ParrCrossBaseLine();
                        break;
                    }
                case DrawLineOperation.DoSemiLine:
                    {
                        baseLine = new SemiParBaseLine();
                        break;
                    }
                // Any enum value not listed above falls here and gives null, just like DoNull.
                default:
                    {
                        baseLine = null;
                        break;
                    }

            }
            return baseLine;
        }
    }
}
