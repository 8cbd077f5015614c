namespace RAConnection.DORRAVIA.Builders
{
	public abstract class ProtocolBaseBuilder
	{
		/// <summary>
		/// Bold is innermost and underline outermost, so Bold|Underline on "X" gives
		/// "&lt;u&gt;&lt;b&gt;X&lt;/b&gt;&lt;/u&gt;". Blank text is returned unchanged.
		/// </summary>
		protected string ApplyStylesOnText(string text, FontStyles styles)
		{
			if (string.IsNullOrWhiteSpace(text)) return text;
			
			var x = text;
			if (styles.HasFlag(FontStyles.Bold))
			{
				x = $"<b>{x}</b>";
			}
			if (styles.HasFlag(FontStyles.Italic))
			{
				x = $"<i>{x}</i>";
			}
			if (styles.HasFlag(FontStyles.Underline))
			{
				x = $"<u>{x}</u>";
			}
			
			return x;
		}
	}
}
