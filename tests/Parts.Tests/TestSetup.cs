using Xunit;

// Windows Forms and the shared static settings of the parts are not safe to drive from several test threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: Parts.Tests.UIComponents.UiDriver.FreshStart]
