namespace Dradavex.MyBoardGameCollection.Controls;

/// <summary>
/// Holds one view that a pinch scales (never below its own size) around the pinch point.
/// </summary>
public class PinchToZoomContainer : ContentView {
    private double _startScale = 1;

    public PinchToZoomContainer () {
        var pinch = new PinchGestureRecognizer();
        pinch.PinchUpdated += OnPinchUpdated;
        GestureRecognizers.Add(pinch);
    }

    private void OnPinchUpdated (object sender, PinchGestureUpdatedEventArgs e) {
        if (Content == null)
            return;

        switch (e.Status) {
            case GestureStatus.Started:
                _startScale = Content.Scale;
                Content.AnchorX = e.ScaleOrigin.X;
                Content.AnchorY = e.ScaleOrigin.Y;
                break;
            case GestureStatus.Running:
                _startScale = Math.Max(1, _startScale * e.Scale);
                Content.Scale = _startScale;
                break;
        }
    }
}
