/*
 * Builds RGBA images in a byte buffer whose row 0 is the top. It fills the buffer with a vertical
 * gradient, cuts rounded corners, and copies or blends other textures in, then turns the result
 * into a Unity texture. A non-positive size makes an empty 0-by-0 image, on which the drawing
 * methods do nothing.
 */
using UnityEngine;

public class StarlingTexture
{
	int width;
	int height;
	byte[] pixels;

	public StarlingTexture(int w, int h)
	{
		if (w <= 0 || h <= 0)
		{
			w = 0;
			h = 0;
		}
		width = w;
		height = h;
		pixels = new byte[w * h * 4];
	}

	public void SetPixelsMatt(byte r, byte g, byte b, byte a)
	{
		SetPixelsMatt(r, g, b, a, r, g, b, a);
	}

	public void SetPixelsMatt(byte r, byte g, byte b, byte r2, byte g2, byte b2)
	{
		SetPixelsMatt(r, g, b, 255, r2, g2, b2, 255);
	}

	public void SetPixelsMatt(byte r, byte g, byte b, byte a, byte r2, byte g2, byte b2, byte a2)
	{
		byte[] top = { r, g, b, a };
		byte[] bottom = { r2, g2, b2, a2 };
		for (int y = 0; y < height; y++)
		{
			// t runs from 0 on the top row to 1 on the bottom, and values are rounded to nearest.
			// With top 0, bottom 255 and height 3, the rows get 0, 128 and 255.
			float t = height > 1 ? (float)y / (height - 1) : 0f;
			int row = y * width * 4;
			for (int c = 0; c < 4; c++)
			{
				byte v = (byte)(top[c] + (bottom[c] - top[c]) * t + 0.5f);
				for (int x = 0; x < width; x++)
				{
					pixels[row + x * 4 + c] = v;
				}
			}
		}
	}

	public void AppendCornerRounded(int r)
	{
		float rr = (float)r * r;
		for (int py = 0; py < r && py < height; py++)
		{
			for (int px = 0; px < r && px < width; px++)
			{
				// Distances run from the corner circle's centre at (r, r) to the pixel centre, and
				// pixels farther than r are cleared in all four mirrored corners. For r = 4, pixel
				// (0, 0) is 3.5 and 3.5 away, and 24.5 > 16, so it is cleared.
				float dx = r - (px + 0.5f);
				float dy = r - (py + 0.5f);
				if (dx * dx + dy * dy <= rr)
				{
					continue;
				}
				clear(px, py);
				clear(width - 1 - px, py);
				clear(px, height - 1 - py);
				clear(width - 1 - px, height - 1 - py);
			}
		}
	}

	void clear(int x, int y)
	{
		int i = (y * width + x) * 4;
		pixels[i] = 0;
		pixels[i + 1] = 0;
		pixels[i + 2] = 0;
		pixels[i + 3] = 0;
	}

	public void AppendTextureInline(StarlingTexture t, int x, int y)
	{
		draw(t, x, y, true);
	}

	public void AppendTexture(StarlingTexture t, int x, int y)
	{
		draw(t, x, y, false);
	}

	void draw(StarlingTexture t, int x, int y, bool blend)
	{
		for (int ty = 0; ty < t.height; ty++)
		{
			int dy = y + ty;
			if (dy < 0 || dy >= height)
			{
				continue;
			}
			for (int tx = 0; tx < t.width; tx++)
			{
				int dx = x + tx;
				if (dx < 0 || dx >= width)
				{
					continue;
				}
				int s = (ty * t.width + tx) * 4;
				int d = (dy * width + dx) * 4;
				// Without blending, all four channels are copied, alpha included.
				if (!blend)
				{
					for (int c = 0; c < 4; c++)
					{
						pixels[d + c] = t.pixels[s + c];
					}
					continue;
				}
				int sa = t.pixels[s + 3];
				// Source-over with straight alpha: the destination keeps only the share the source
				// lets through. Source alpha 128 over opaque gives da 127 and output alpha 255,
				// with colours weighted 128 to 127; integer division rounds down.
				int da = pixels[d + 3] * (255 - sa) / 255;
				int oa = sa + da;
				for (int c = 0; c < 3; c++)
				{
					pixels[d + c] = oa == 0 ? (byte)0 : (byte)((t.pixels[s + c] * sa + pixels[d + c] * da) / oa);
				}
				pixels[d + 3] = (byte)oa;
			}
		}
	}

	public Texture2D GetTexture()
	{
		Texture2D texture = new Texture2D(width, height);
		Color32[] colors = new Color32[width * height];
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				int i = (y * width + x) * 4;
				// Rows are flipped because SetPixels32 fills a Texture2D from the bottom row up.
				colors[(height - 1 - y) * width + x] = new Color32(pixels[i], pixels[i + 1], pixels[i + 2], pixels[i + 3]);
			}
		}
		texture.SetPixels32(colors);
		texture.Apply();
		return texture;
	}
}
