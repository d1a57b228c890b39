using System;

namespace DranoZa
{
    /// <summary>
    /// The parameter screen of one product (bus or text device).
    /// </summary>
    public class SbusApp : RelocalizableUserControl
    {
        public TProduct current_product;
        public bool fl_running_variant_change;
        public EditorScalar EScalar = new EditorScalar();
        public EditorReset EReset = new EditorReset();
        public EditorCondition ECondition = new EditorCondition();
        public EditorConditionMSHEV EConditionMSHEV = new EditorConditionMSHEV();
        public EditorCat ECat = new EditorCat();

        public void Go(TProduct p)
        {
            throw new NotImplementedException();
        }

        public void OnProgressEvent(int percent)
        {
            throw new NotImplementedException();
        }
    }
}
