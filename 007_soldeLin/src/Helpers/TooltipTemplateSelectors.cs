/*
 * Builds tooltip content in code for queue, queue member and active call items. Each selector
 * tests whether the item is the one type it handles, then returns a new DataTemplate holding a
 * single TextBlock. Some selectors bind that TextBlock to a property of the item, so the tooltip
 * text comes from the item through the binding. The others fill it with fixed text looked up from
 * application resources. When the tested property is null or empty, the selector returns a
 * template with no visual tree, and an item of any other type falls through to the base selector,
 * which returns null; the selectors hold no state, so one instance can serve many items.
 */
using System;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using _soldeLin.MyPhoneClient.Queue;
using System.Windows.Controls;


namespace _soldeLin.Helpers
{
    /// <summary>
    /// Shows when an ActiveCallInfo call started, bound to its StartedAt property.
    /// </summary>
    public class ActiveCallStartedAtToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            // A new template is created on every call and is not cached, so each item gets its own
            // instance; if the checks below fail, this bare template is what comes back.
            var template = new System.Windows.DataTemplate();
            // A failed cast leaves inf null, which sends any other item type, or a null item, to
            // the base selector at the end.
            var inf = item as ActiveCallInfo;
            if (inf != null)
            {
                // The test runs on the string form of StartedAt rather than on the value itself,
                // so only an empty or null string result suppresses the tooltip.
                if (string.IsNullOrEmpty(inf.StartedAt.ToString()))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                // A Binding with only a Path resolves against the TextBlock's DataContext, which
                // is the item the template is applied to, so the text is read through the binding
                // and not copied here.
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("StartedAt") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                // Sealing fixes the template so it cannot be changed after it is handed out; the
                // empty-template return above skips this step.
                template.Seal();
                return template;
            }
            // Reached only when the item is not an ActiveCallInfo; the base DataTemplateSelector
            // returns null here, so no template is chosen by this selector.
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Shows a QueueInfo's Number; for example an item whose Number is null or "" gets the empty
    /// template, while any non-empty Number gets a TextBlock bound to Number.
    /// </summary>
    public class QueueInfoNumberToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.Number))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("Number") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueInfo's FullName by binding, and is suppressed when FullName is null or empty.
    /// </summary>
    public class QueueInfoFullNameToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.FullName))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("FullName") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Shows fixed text from the resource keyed NoOfCallsWaiting for any QueueInfo item; no
    /// property of the item is tested or bound.
    /// </summary>
    public class QueueInfoCallsWaitingToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                // SetValue stores the resource's string form once, when the template is built, so
                // later changes to that resource are not reflected in a template already returned.
                txt.SetValue(TextBlock.TextProperty, System.Windows.Application.Current.TryFindResource("NoOfCallsWaiting").ToString());
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Same pattern as the calls-waiting selector, with text from the resource keyed
    /// NoOfCallsServiced, shown for every QueueInfo regardless of its values.
    /// </summary>
    public class QueueInfoCallsServicedToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                // Application.Current.TryFindResource searches the application's resources for the
                // key; the result is converted with ToString before it is set.
                txt.SetValue(TextBlock.TextProperty, System.Windows.Application.Current.TryFindResource("NoOfCallsServiced").ToString());
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Same pattern with the resource keyed TotalCallsAbandoned; the item only has to be a
    /// QueueInfo.
    /// </summary>
    public class QueueInfoCallsAbandonedToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                txt.SetValue(TextBlock.TextProperty, System.Windows.Application.Current.TryFindResource("TotalCallsAbandoned").ToString());
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Mixes both patterns: the tooltip appears only when the QueueInfo's LongestWaitingTimeString
    /// is non-empty, but the text shown is the resource keyed LongestWaitingTime, not the
    /// property's value.
    /// </summary>
    public class QueueInfoLongestWaitingTimeToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                // LongestWaitingTimeString only gates whether any text appears; for example a null
                // or empty value yields the empty template, while a non-empty one yields the
                // resource text.
                if (string.IsNullOrEmpty(inf.LongestWaitingTimeString))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                txt.SetValue(TextBlock.TextProperty, System.Windows.Application.Current.TryFindResource("LongestWaitingTime").ToString());
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// The QueueInfo's AverageWaitTime decides whether a tooltip appears; the text itself comes
    /// from the resource keyed AverageWaitingTime.
    /// </summary>
    public class QueueInfoAverageWaitingTimeToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                // AverageWaitTime is only checked for null or empty here and is never bound or
                // displayed.
                if (string.IsNullOrEmpty(inf.AverageWaitTime))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                txt.SetValue(TextBlock.TextProperty, System.Windows.Application.Current.TryFindResource("AverageWaitingTime").ToString());
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Tests the QueueInfo's AverageTalkTime and, when it is non-empty, shows the resource keyed
    /// AverageTalkingTime.
    /// </summary>
    public class QueueInfoLastTalkingTimeToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueInfo;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.AverageTalkTime))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                // The resource lookup happens on each SelectTemplate call, since a new template is
                // built each time.
                txt.SetValue(TextBlock.TextProperty, System.Windows.Application.Current.TryFindResource("AverageTalkingTime").ToString());
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Shows a QueueActiveCall's OtherPartyNumber by binding; an item of another type, QueueInfo
    /// included, gets null from the base selector.
    /// </summary>
    public class QueueActiveCallOtherPartyNumberToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueActiveCall;
            if (inf != null)
            {
                // An empty OtherPartyNumber gives the bare template, so nothing is built for the
                // tooltip.
                if (string.IsNullOrEmpty(inf.OtherPartyNumber))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("OtherPartyNumber") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueActiveCall's StateString by binding, and is suppressed when StateString is null
    /// or empty.
    /// </summary>
    public class QueueActiveCallStateToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueActiveCall;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.StateString))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("StateString") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's ExtensionNumber by binding; the property tested and the binding path
    /// are the same.
    /// </summary>
    public class QueueMemberExtensionNumToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.ExtensionNumber))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("ExtensionNumber") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's ExtensionFullName by binding, and is suppressed when it is null or
    /// empty.
    /// </summary>
    public class QueueMemberExtensionFullNameToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.ExtensionFullName))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("ExtensionFullName") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's QueueStatusString by binding.
    /// </summary>
    public class QueueMemberQueueStatusToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                // Only the string form QueueStatusString is tested and bound, so the tooltip text
                // is whatever that property returns.
                if (string.IsNullOrEmpty(inf.QueueStatusString))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("QueueStatusString") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's AnsweredCalls by binding; the count is held as a string, so the
    /// null-or-empty test applies to it directly.
    /// </summary>
    public class QueueMemberAnsweredCallsToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.AnsweredCalls))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("AnsweredCalls") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's AbandonedCalls by binding, with the same null-or-empty rule.
    /// </summary>
    public class QueueMemberAbandonedCallsToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.AbandonedCalls))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("AbandonedCalls") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's Time by binding, and is suppressed when Time is null or empty.
    /// </summary>
    public class QueueMemberTimeToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                if (string.IsNullOrEmpty(inf.Time))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("Time") };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Shows a QueueMember's ElapsedTime through a converter; it is the only binding in this file
    /// that transforms the value before display.
    /// </summary>
    public class QueueMemberElapsedTimeToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var template = new System.Windows.DataTemplate();
            var inf = item as QueueMember;
            if (inf != null)
            {
                // The emptiness test runs on the raw ElapsedTime string, before any conversion, so
                // a non-empty value always reaches the converter.
                if (string.IsNullOrEmpty(inf.ElapsedTime))
                    return template;
                var txt = new System.Windows.FrameworkElementFactory(typeof(TextBlock));
                // The bound ElapsedTime value passes through TimeSpanConverter before it reaches
                // the TextBlock, and a new converter instance is created for each template.
                var txtBinding = new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath("ElapsedTime"), Converter = new _soldeLin.Converters.TimeSpanConverter() };
                txt.SetBinding(TextBlock.TextProperty, txtBinding);
                template.VisualTree = txt;
                template.Seal();
                return template;
            }
            // As in every selector here, an item of another type gets null from the base
            // DataTemplateSelector.
            return base.SelectTemplate(item, container);
        }
    }
}
