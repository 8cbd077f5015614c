/*
 * Builder that creates one EmptyBody in its constructor; every Build call returns that same
 * instance.
 */
namespace RAConnection.XML.CA.Builders
{
    public class EmptyBodyBuilder
    {
        private readonly EmptyBody _body;

        public EmptyBodyBuilder()
        {
            _body = new EmptyBody();
        }

        public EmptyBody Build()
        {
            return _body;
        }
    }
}
