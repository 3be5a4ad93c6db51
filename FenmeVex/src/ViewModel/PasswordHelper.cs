/*
 * Lets a PasswordBox's text take part in data binding through an attached Password property.
 * Setting Attach to true subscribes to the box's PasswordChanged event, which copies the typed
 * text into the attached property. A change of the attached property, for example from a binding,
 * is written back into the box. The private IsUpdating flag stops the two directions from feeding
 * each other.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenmeVex.ViewModel
{
    static class PasswordHelper
    {
        /// <summary>
        /// Defaults to an empty string. Its callback runs on every value change, including those
        /// made by the PasswordChanged handler.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordHelper),
                                                                            new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordHelper),
                                                                            new PropertyMetadata(false, Attach));

        private static readonly DependencyProperty IsUpdatingProperty = DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordHelper));



        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }

        /// <summary>
        /// The handler is removed before the write and added back after it, so setting Password
        /// does not re-enter PasswordChanged. Because it is added back even when Attach was never
        /// set, the first property change subscribes the box. Remove-then-add keeps a single
        /// subscription. A sender that is not a PasswordBox gives null here.
        /// </summary>
        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            passwordBox.PasswordChanged -= PasswordChanged;

            // While IsUpdating is true, the value came from the box itself, and writing it back
            // would only rewrite the same text.
            if (!(bool)GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }
            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;

            if (passwordBox == null)
                return;

            // Unsubscribing on true→false and subscribing on false→true keeps at most one handler
            // added through this path.
            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        /// <summary>
        /// IsUpdating is set around the write so that OnPasswordPropertyChanged leaves the box
        /// untouched. For example, typing 'a' pushes 'a' to the bound source only.
        /// </summary>
        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }

    }
}
