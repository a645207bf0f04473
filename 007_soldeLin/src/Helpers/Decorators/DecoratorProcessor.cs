/*
 * Splits source text into plain runs and decorated pieces appended to a WPF paragraph. From the
 * current position it asks each decorator for its next match, picks the one that starts earliest,
 * and writes the plain text before it as a Run. It then lets that decorator render the match and
 * moves past it. A decorator that reports no match is dropped for the rest of the text, and once
 * none remain the tail becomes a single Run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;

namespace _soldeLin.Helpers.Decorators
{
    internal static class DecoratorProcessor
    {
        public static void ProcessMatches(
            Paragraph paragraph,
            string source,
            IEnumerable<IDecorator> decorators)
        {
            int position = 0;
            var decoratorsCopy = decorators.ToList();

            while (position < source.Length)
            {
                IMatch closestMatch = null;
                IDecorator closestDecorator = null;
                // Iterates over a snapshot because removing from decoratorsCopy while enumerating
                // it directly would break the enumerator.
                foreach (var decorator in decoratorsCopy.ToList())
                {
                    var match = decorator.Match(source, position);
                    if (match == null)
                    {
                        decoratorsCopy.Remove(decorator);
                    }
                    else if (closestMatch == null || closestMatch.Index > match.Index)
                    {
                        closestMatch = match;
                        closestDecorator = decorator;
                    }
                }

                if (closestMatch != null)
                {
                    string text = source.Substring(position, closestMatch.Index - position);
                    if (!string.IsNullOrEmpty(text))
                        paragraph.Inlines.Add(new Run(text));

                    closestDecorator.Decorate(paragraph, closestMatch);
                    // For example, a match at index 10 with length 5 moves position to 15, and the
                    // next scan starts there.
                    position = closestMatch.Index + closestMatch.Length;
                }
                else
                {
                    paragraph.Inlines.Add(new Run(source.Substring(position, source.Length - position)));
                    position = source.Length;
                }
            }
        }
    }
}
