/*
 * Defines three enum values, cs, sk and en, named as language codes.
 */
namespace RAConnection
{
    public enum AnswerFormatLanguages
    {
        cs, sk, en
    }
}
