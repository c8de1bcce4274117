namespace AnimationOrTween
{
}
