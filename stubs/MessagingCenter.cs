// Stand-in for Xamarin.Forms' MessagingCenter (not served here): hands on to CommunityToolkit.Mvvm's WeakReferenceMessenger
using System;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Xamarin.Forms
{
	public static class MessagingCenter
	{
		public static void Subscribe<TSender, TArgs>(object f_subscriber, string f_message, Action<TSender, TArgs> f_callback)
		{
			WeakReferenceMessenger.Default.Register<ValueChangedMessage<(TSender, TArgs)>, string>(f_subscriber, f_message,
				(recipient, message) => f_callback(message.Value.Item1, message.Value.Item2));
		}

		public static void Send<TSender, TArgs>(TSender f_sender, string f_message, TArgs f_args)
		{
			WeakReferenceMessenger.Default.Send(new ValueChangedMessage<(TSender, TArgs)>((f_sender, f_args)), f_message);
		}
	}
}
