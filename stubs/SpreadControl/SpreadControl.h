// Stand-in for the native Spread ActiveX control (FarPoint Spread 8), which can't be had here.
// It keeps an in-memory control per window handle and exports the control's SS* C API that
// FarPoint.Com.Excel.SpreadDll declares, plus GetObject for the font handles it hands out.
// It stores what is set and gives it back; it computes no formulas.
#ifndef SPREADCONTROL_H
#define SPREADCONTROL_H

#include <cstdint>
#include <map>
#include <set>
#include <string>
#include <utility>
#include <vector>

typedef void *HWND;
typedef int BOOL;
typedef uint32_t COLORREF;

// Spread's "no colour" value (SPREAD_COLOR_NONE): a colour argument that sets nothing.
const COLORREF COLOR_NONE = 0x8000000B;
const int CELLTYPE_SIZE = 71;

enum { BORDER_LEFT = 1, BORDER_RIGHT = 2, BORDER_TOP = 4, BORDER_BOTTOM = 8, BORDER_OUTLINE = 16 };

struct LOGFONTA {
    int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    char lfFaceName[32];
};

struct SS_CELLCOORD { int32_t col, row; };
struct SS_SELBLOCK { SS_CELLCOORD cellUL, cellLR; };
struct SS_DATE { int32_t nDay, nMonth, nYear; };
struct SS_TIME { int32_t nHour, nMinute, nSecond; };
struct SS_DATEFORMAT { int32_t bCentury; uint8_t cSeparator; int32_t nFormat; int32_t bSpin; };
struct SS_TIMEFORMAT { int32_t b24Hour; int32_t bSeconds; uint8_t cSeparator; int32_t bSpin; };

struct SS_PAGEFORMAT {
    BOOL fDrawBorder, fDrawShadows, fDrawColors, fShowGrid, fShowColHeaders, fShowRowHeaders, fUseDataMax;
    int16_t dPrintType;
    int32_t x1CellRange, y1CellRange, x2CellRange, y2CellRange;
    int16_t nPageStart, nPageEnd;
    float fMarginLeft, fMarginTop, fMarginRight, fMarginBottom;
    void *hDCPrinter;
    int16_t wOrientation;
    uint8_t fSmartPrint;
    void *hHeader, *hFooter;
    int32_t lFirstPageNumber;
    int16_t wScalingMethod;
    double ZoomFactor;
    int16_t nBestFitPagesWide, nBestFitPagesTall;
    BOOL fCenterOnPageH, fCenterOnPageV;
};

struct BorderSide { uint16_t style = 0; COLORREF color = COLOR_NONE; };

// The styles set directly at one level: a cell (c,r), a column (c,-1), a row (-1,r) or the sheet (-1,-1).
struct Style {
    bool hasBack = false, hasFore = false;
    COLORREF back = COLOR_NONE, fore = COLOR_NONE;
    void *font = nullptr;
    BorderSide border[4]; // left, top, right, bottom
    int lock = 0;         // 0 not set, 1 locked, 2 unlocked
    bool hasType = false;
    uint8_t type[CELLTYPE_SIZE] = {};
    bool IsSet() const;
};

struct Cell {
    std::string value, formula, note;
};

typedef std::pair<int, int> RowCol; // (row, col), so that maps walk row by row

struct Sheet {
    std::string name;
    bool visible = true;
    int maxRows = 500, maxCols = 500;
    int colHeaderDisplay = 2, rowHeaderDisplay = 1; // letters, numbers
    int colHeaderRows = 1, rowHeaderCols = 1;
    bool showColHeaders = true, showRowHeaders = true;
    int frozenCols = 0, frozenRows = 0;
    int activeCol = 1, activeRow = 1;
    int gridType = 3;
    COLORREF gridColor = 0xC0C0C0;
    COLORREF oddBack = COLOR_NONE, oddFore = COLOR_NONE, evenBack = COLOR_NONE, evenFore = COLOR_NONE;
    int defColWidth = 64, defRowHeight = 20;
    std::map<int, int> colWidths, rowHeights;
    std::set<int> hiddenCols, hiddenRows, colBreaks, rowBreaks;
    std::map<RowCol, RowCol> spans; // anchor (row, col) -> (numRows, numCols)
    std::vector<SS_SELBLOCK> selBlocks;
    SS_SELBLOCK *selBuffer = nullptr; // what SSGetMultiSelBlocks' handle points to
    std::map<RowCol, Cell> cells;
    std::map<RowCol, Style> styles;
    SS_PAGEFORMAT pageFormat;
    void *printFunc = nullptr;
    int32_t appData = 0;
    explicit Sheet(int index);
    ~Sheet();
    Sheet(const Sheet &) = delete;
    Sheet &operator=(const Sheet &) = delete;
};

struct Control {
    std::vector<Sheet *> sheets;
    int current = 1, active = 1;
    std::map<int, bool> bools;
    bool iteration = false;
    int16_t maxIterations = 1;
    double maxChange = 0.001;
    int refStyle = 1; // A1
    int tabStripPolicy = 0;
    double tabStripRatio = 0.5;
    int16_t tabStripLeftSheet = 1;
    uint16_t noteIndicator = 0;
    int textTipStatus = 0, textTipDelay = 0;
    COLORREF textTipBack = COLOR_NONE, textTipFore = COLOR_NONE;
    std::vector<std::pair<std::string, std::string>> customNames; // in the order they were first set
    Control();
    ~Control();
    void Reset();
    Sheet &Current() { return *sheets[current - 1]; }
};

#endif
