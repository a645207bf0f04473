/*
 * Base class for view models that raise property-change notifications on the application's UI
 * dispatcher. The dispatcher is captured once at construction. If none exists or the caller is
 * already on its thread, handlers run inline; otherwise the notification is posted to the
 * dispatcher. SetField stores a new value and notifies only when it differs from the old one, and
 * the lambda overloads take the property name from a member expression.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;

namespace _soldeLin.Helpers.Concurrent
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dispatcher dispatcher;

        public event PropertyChangedEventHandler PropertyChanged;

        public ViewModelBase()
        {
            // Application.Current is null when no WPF application is running, which leaves
            // dispatcher null so notifications fire directly on the caller's thread.
            if (Application.Current != null)
            {
                dispatcher = Application.Current.Dispatcher;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            { 
                if(dispatcher == null || dispatcher.CheckAccess())
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
                else
                {
                    // Posts the whole call again, so the subscriber list is read afresh once the
                    // call runs on the UI thread.
                    dispatcher.BeginInvoke(new Action(() => OnPropertyChanged(propertyName)));
                }
            }
        }

        private string GetPropertyName<T>(Expression<Func<T>> selectorExpression)
        {
            if (selectorExpression == null)
                throw new ArgumentNullException("selectorExpression");
            // Only a direct member access such as () => Name is accepted; a body with a method
            // call or other expression throws.
            var body = selectorExpression.Body as MemberExpression;
            if (body == null)
                throw new ArgumentException("The body must be a member expression");
            return body.Member.Name;
        }

        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            OnPropertyChanged(GetPropertyName(selectorExpression));
        }

        protected bool SetField<T>(ref T field, T value, Expression<Func<T>> selectorExpression)
        {
            return SetField(ref field, value, GetPropertyName(selectorExpression));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Uses T's default equality, so setting 5 over 5 returns false and raises no
            // notification.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
