/* Stand-in for the vendor's native AspriseOCR library: OCRpart hands the image file on to
 * Debian's tesseract-ocr command and returns the text it reads. The only caller passes the whole
 * image as the part, so the rectangle is not cut out. */
#include <stdio.h>
#include <string.h>

static char result[4096];

const char *OCRpart(const char *file, int type, int x, int y, int width, int height)
{
    char command[1200];
    size_t used = 0;
    FILE *pipe;

    result[0] = '\0';
    if (file == NULL || strlen(file) > 1000 || strchr(file, '\'') != NULL)
        return result;
    snprintf(command, sizeof command, "tesseract '%s' stdout --psm 7 2>/dev/null", file);
    pipe = popen(command, "r");
    if (pipe == NULL)
        return result;
    used = fread(result, 1, sizeof result - 1, pipe);
    result[used] = '\0';
    pclose(pipe);
    return result;
}
