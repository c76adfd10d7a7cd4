/*
 * A RunCommandItem carrying DetrInfo4Print entries keyed by string; the constructor starts the
 * dictionary empty, never null.
 */
using System.Collections.Generic;
using GARVENEX.CommonObject.Objects;

namespace GARVENEX.CommonObject{
    public class RTPNRInfoItem : RunCommandItem{
        public Dictionary<string, DetrInfo4Print> receiptList;

        public RTPNRInfoItem():base() {
            this.receiptList = new Dictionary<string, DetrInfo4Print>();
        }
    }
}
