/*
 * Gives the protocol builders one helper that wraps text in b, i and u tags according to a
 * FontStyles value.
 */
namespace RAConnection.DORRAVIA.Builders
{
    public abstract class ProtocolBaseBuilder
    {
        /// <summary>
        /// Tags are added in the order bold, italic, underline, each wrapping the result so far.
        /// With Bold and Underline set, "A" becomes "&lt;u&gt;&lt;b&gt;A&lt;/b&gt;&lt;/u&gt;".
        /// Null, empty or whitespace text is returned untouched, with no tags.
        /// </summary>
        protected string ApplyStylesOnText(string text, FontStyles styles)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            var outText = text;
            
            if (styles.HasFlag(FontStyles.Bold))
            {
                outText = $"<b>{outText}</b>";
            }
                
            if (styles.HasFlag(FontStyles.Italic))
            {
                outText = $"<i>{outText}</i>";
            }
                
            if (styles.HasFlag(FontStyles.Underline))
            {
                outText = $"<u>{outText}</u>";
            }
            
            return outText;
        }
    }
}
