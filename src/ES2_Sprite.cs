/*
 * Serializes a Sprite as texture, rect, pivot, pixels-per-unit and name, and Read rebuilds it with
 * Sprite.Create, reading those values in the same order.
 */
using UnityEngine;

[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] // Hide from intellisense.
public sealed class ES2_Sprite : ES2Type
{		
	public ES2_Sprite() : base(typeof(Sprite)){ key=31; }
	
	public override void Write(object data, ES2Writer writer)
	{
		Sprite sprite = (Sprite)data;
		
		writer.Write(sprite.texture);
		writer.Write(sprite.rect);
		// The pivot is normalised from the bounds, so a centred sprite gives 0.5; e.g. a sprite
		// 100 px wide over 1 unit gives 100 pixels per unit below.
		float pivotX = -sprite.bounds.center.x/sprite.bounds.extents.x/2 + 0.5f;
		float pivotY = -sprite.bounds.center.y/sprite.bounds.extents.y/2 + 0.5f;
		writer.Write(new Vector2(pivotX,pivotY));
		writer.Write(sprite.textureRect.width/sprite.bounds.size.x);
		writer.Write(sprite.name);
	}

	public override object Read(ES2Reader reader)
	{
		Sprite sprite = Sprite.Create(reader.Read<Texture2D>(),
		                              reader.Read<Rect>(),
		                              reader.Read<Vector2>(),
		                              reader.Read<float>());
		sprite.name = reader.Read<string>();
		return sprite;
	}
}
