/*
 * Pairs text matching with decoration: Match looks for a span from a start index, and Decorate
 * applies that match to a WPF paragraph.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Documents;

namespace _soldeLin.Helpers.Decorators
{
    internal interface IDecorator
    {
        IMatch Match(string source, int startIndex);

        void Decorate(Paragraph paragraph, IMatch match);
    }

    internal interface IMatch
    {
        int Index { get; }

        int Length { get; }

        string Value { get; }
    }
}
