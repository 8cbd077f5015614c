/*
 * Builds a ConfirmReadMessageReq holding a message id. Build does no validation, so without SetId
 * the id is 0.
 */
using RAConnection.RaInfo.ConfirmReadMessage;

namespace RAConnection.RaInfo.Builders
{
    public class ConfirmReadMessageReqBuilder
    {
        private int _id;

        public ConfirmReadMessageReqBuilder SetId(int id) 
        {
            _id = id;
            return this;
        }

        public ConfirmReadMessageReq Build()
        {
            return new ConfirmReadMessageReq()
            {
                Id = _id
            };
        }
    }
}
